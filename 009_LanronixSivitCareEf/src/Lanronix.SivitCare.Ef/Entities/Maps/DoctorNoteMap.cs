/*
 * Maps the DoctorNote entity onto the HASTADURUMTAKIP table for EF Core. Configure gives each
 * property its column name, limits HastaNotu to 4000 characters and Uygulandi to one, and makes Id
 * the primary key with a sequence name attached. No secondary indexes are declared.
 */
using Lanronix.SivitCare.Ef.Entities.Enums;
using LanroNix.EntityFrameworkCore.Extensions;
using Microsoft.EntityFrameworkCore;
using Microsoft.EntityFrameworkCore.Metadata.Builders;

namespace Lanronix.SivitCare.Ef.Entities.Maps
{
    internal class DoctorNoteMap : IEntityTypeConfiguration<DoctorNote>
    {
        public void Configure(EntityTypeBuilder<DoctorNote> builder)
        {
            // Id takes its own sequence name, passed unchanged to the HasSequence extension.
            builder.Property(p => p.Id)
                .HasColumnName("SIRA_NO")
                .IsRequired()
                .HasSequence("HASTADURUMTAKIP_SIRANO");

            // TransactionDate and TransactionByUser map to KAYIT_TARIHI and ISLEM_YAPAN, names
            // that do not follow the properties, so raw SQL must use the column names.
            builder.Property(p => p.TransactionDate)
                .HasColumnName("KAYIT_TARIHI");

            builder.Property(p => p.KayitEden)
                .HasColumnName("KAYIT_EDEN");

            builder.Property(p => p.OnkayitId)
                .HasColumnName("ONKAYIT_SIRANO");

            builder.Property(p => p.HastaNotu)
                .HasColumnName("HASTA_NOTU")
                .HasMaxLength(4000);

            builder.Property(p => p.Turu)
                .HasColumnName("TURU");

            builder.Property(p => p.TransactionByUser)
                .HasColumnName("ISLEM_YAPAN");

            builder.Property(p => p.OturumKodu)
                .HasColumnName("OTURUM_KODU");

            // Uygulandi holds at most one character.
            builder.Property(p => p.Uygulandi)
                .HasColumnName("UYGULANDI")
                .HasMaxLength(1);

            builder.Property(p => p.NotSecimi)
               .HasColumnName("NOT_SECIMI");

            builder.Property(p => p.EnfekteDurum)
                .HasColumnName("ENFEKTE_DURUM");

            // The note fields from Evaluation to Intervention map to upper-case columns of the
            // same name and set no length, so their size follows provider conventions.
            builder.Property(p => p.Evaluation)
                .HasColumnName("EVALUATION");

            builder.Property(p => p.MedicalProblems)
                .HasColumnName("MEDICALPROBLEMS");

            builder.Property(p => p.Subjective)
                .HasColumnName("SUBJECTIVE");

            builder.Property(p => p.Objective)
                .HasColumnName("OBJECTIVE");

            builder.Property(p => p.Assessment)
                .HasColumnName("ASSESSMENT");

            builder.Property(p => p.Intervention)
                .HasColumnName("INTERVENTION");
            
            // None of the fields from Vip through Ards is marked required, so whether each column
            // accepts null follows its property's CLR type under EF conventions.
            builder.Property(p => p.Vip)
                .HasColumnName("VIP");
            
            builder.Property(p => p.Hemodializ)
                .HasColumnName("HEMODIALIZ");
            
            builder.Property(p => p.Ekmo)
                .HasColumnName("EKMO");
            
            builder.Property(p => p.Sirs)
                .HasColumnName("SIRS");
            
            builder.Property(p => p.Sepsis)
                .HasColumnName("SEPSIS");
            
            builder.Property(p => p.CiddiSeptik)
                .HasColumnName("CIDDI_SEPTIK");
            
            builder.Property(p => p.Septik)
                .HasColumnName("SEPTIK");
            
            builder.Property(p => p.Ards)
                .HasColumnName("ARDS");

            builder.HasKey(p => p.Id
                ).HasName("PK_HASTADURUMTAKIP"
                );

            builder.ToTable("HASTADURUMTAKIP");
        }
    }
}

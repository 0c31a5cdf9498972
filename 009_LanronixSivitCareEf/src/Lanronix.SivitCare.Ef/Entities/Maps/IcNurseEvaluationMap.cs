/*
 * Maps IcNurseEvaluation to the YB_IZLEM_HEMSIRE_DEGER table, with the key stored in SIRA_NO
 * rather than an ID column. Only the key is marked required. The other columns take their
 * nullability from their CLR types, and YatPol and Degerlendirme get size caps of 1 and 512
 * characters. Deleted and DeleteDate map to SILINDI and SILINME_TARIHI.
 */
using LanroNix.EntityFrameworkCore.Extensions;
using Lanronix.SivitCare.Ef.Entities;
using Microsoft.EntityFrameworkCore;
using Microsoft.EntityFrameworkCore.Metadata.Builders;

namespace Lanronix.SivitCare.Ef.Entities.Maps
{
    internal class IcNurseEvaluationMap : IEntityTypeConfiguration<IcNurseEvaluation>
    {
        public void Configure(EntityTypeBuilder<IcNurseEvaluation> builder)
        {


            // The entity's Id is stored in SIRA_NO, so raw SQL against this table must use that
            // column name rather than ID.
            builder
                .Property(p => p.Id)
                .HasColumnName("SIRA_NO")
                .IsRequired()
                .HasSequence("YB_IZLEM_HEMSIRE_DEGER_SIRANO");

            builder.Property(e => e.YbIzlemId)
                .HasColumnName("YB_IZLEM_SIRANO");

            builder.Property(e => e.YatPol)
                .HasMaxLength(1)
                .HasColumnName("YAT_POL");

            builder.Property(e => e.ProtokolNo)
                .HasColumnName("PROTOKOL_NO");

            builder.Property(e => e.Degerlendirme)
                .HasMaxLength(512)
                .HasColumnName("DEGERLENDIRME");

            builder.Property(e => e.TransactionDate)
                .HasColumnName("ISLEM_TARIHI");

            builder.Property(e => e.TransactionByUser).HasColumnName("ISLEM_YAPAN");

            builder.Property(e => e.OturumKodu)
                .HasColumnName("OTURUM_KODU");

            builder.Property(e => e.Deleted)
                .HasColumnName("SILINDI");

            builder.Property(e => e.DeleteDate)
                .HasColumnName("SILINME_TARIHI");


            builder.HasKey(p => p.Id)
                .HasName("SYS_C0018400");
            builder.ToTable("YB_IZLEM_HEMSIRE_DEGER");

        }

    }
}

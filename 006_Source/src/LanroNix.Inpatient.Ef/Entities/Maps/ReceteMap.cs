/*
 * Maps the Recete entity to the RECETE table, binding each Id-style property to its legacy column
 * name and applying the length limits and required flag EF Core needs to read and write rows. The
 * key draws its values from the RECETE_SIRANO sequence, and every other column is optional as far
 * as this mapping declares.
 */
using LanroNix.EntityFrameworkCore.Extensions;
using LanroNix.Inpatient.Ef.Entities.Enums;
using Microsoft.EntityFrameworkCore;
using Microsoft.EntityFrameworkCore.Metadata.Builders;

namespace LanroNix.Inpatient.Ef.Entities.Maps;

class ReceteMap : IEntityTypeConfiguration<Recete>
{
    public void Configure(EntityTypeBuilder<Recete> builder)
    {
        // The key lives in SIRA_NO and is linked through the imported extension to the
        // RECETE_SIRANO sequence.
        builder.Property(p => p.Id).HasColumnName( "SIRA_NO")
            .IsRequired()
            .HasSequence("RECETE_SIRANO");
        builder.Property(p => p.DoktorId).HasColumnName( "DOKTOR");
        builder.Property(p => p.IstemYapanId).HasColumnName( "ISTEM_YAPAN");
        builder.Property(p => p.KayitTarihi).HasColumnName( "KAYIT_TARIHI");
        builder.Property(p => p.KesinlestirmeTarihi).HasColumnName( "KESINLESTIRME_TARIHI");
        builder.Property(p => p.KimlikId).HasColumnName( "KIMLIK_NO");
        // Both the service and its sub-service are stored in the POL_SER and POL_SER_ALT columns,
        // so property names and column names differ here.
        builder.Property(p => p.ServisId).HasColumnName( "POL_SER");
        builder.Property(p => p.ServisAltId).HasColumnName( "POL_SER_ALT");
        builder.Property(p => p.ProtokolNo).HasColumnName( "PROTOKOL_NO");
        builder.Property(p => p.Turu).HasColumnName( "TURU");
        // YatPol holds at most a single character.
        builder.Property(p => p.YatPol).HasColumnName( "YAT_POL").HasMaxLength(1);
        builder.Property(p => p.KayitSiraNo).HasColumnName( "KAYIT_SIRANO");
        builder.Property(p => p.ReceteTuruId).HasColumnName( "RECETE_TURU");
        // Notes are allowed up to 1000 characters, far longer than the 255-character descriptions
        // on the detail tables.
        builder.Property(p => p.ReceteNotu).HasColumnName( "RECETENOTU").HasMaxLength(1000);
        builder.Property(p => p.ReceteTuruAltId).HasColumnName( "RECETE_TURU_ALT");
        builder.Property(p => p.IlacMalzeme).HasColumnName( "ILACMALZEME");

        builder.HasKey(p => p.Id) 
            .HasName("PK_RECETE");

        builder.ToTable("RECETE");
    }
}

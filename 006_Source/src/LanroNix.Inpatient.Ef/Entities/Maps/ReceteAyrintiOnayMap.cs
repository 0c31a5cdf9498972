/*
 * Maps the ReceteAyrintiOnay entity to the RECETE_AYRINTI_ONAY table, giving each property an
 * explicit column name and naming the primary key constraint, so EF Core's model matches the
 * existing schema.
 */
using LanroNix.EntityFrameworkCore.Extensions;
using LanroNix.Inpatient.Ef.Entities.Enums;
using Microsoft.EntityFrameworkCore;
using Microsoft.EntityFrameworkCore.Metadata.Builders;

namespace LanroNix.Inpatient.Ef.Entities.Maps;

class ReceteAyrintiOnayMap : IEntityTypeConfiguration<ReceteAyrintiOnay>
{
    public void Configure(EntityTypeBuilder<ReceteAyrintiOnay> builder)
    {
        // Descriptions longer than 255 characters exceed the configured column size.
        builder.Property(p => p.Aciklama).HasColumnName("ACIKLAMA").HasMaxLength(255);
        builder.Property(p => p.IslemTarihi).HasColumnName("ISLEM_TARIHI");
        builder.Property(p => p.IslemYapan).HasColumnName("ISLEM_YAPAN");
        builder.Property(p => p.Onay).HasColumnName("ONAY");
        builder.Property(p => p.OturumKodu).HasColumnName("OTURUM_KODU");
        builder.Property(p => p.ReceteAyrintiNo).HasColumnName( "RECETE_AYRINTI_NO").IsRequired();
        // Id is stored in SIRA_NO, and its values are tied to the RECETE_AYRINTI_ONAY_ID sequence
        // through the imported extension.
        builder.Property(p => p.Id).HasColumnName( "SIRA_NO")
            .IsRequired()
            .HasSequence("RECETE_AYRINTI_ONAY_ID");
        builder.Property(p => p.Tur).HasColumnName("TUR");

        builder.HasKey(p => p.Id)
            .HasName("PK_RECETE_AYRINTI_ONAY");

        builder.ToTable("RECETE_AYRINTI_ONAY");
    }
}

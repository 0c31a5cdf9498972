/*
 * Maps FaturaAciklama onto table FATURA_ACIKLAMA. Three columns are NOT NULL, Kodu and Aciklama
 * have length caps of 100 and 4000, and the key is composite.
 */
using Microsoft.EntityFrameworkCore;
using Microsoft.EntityFrameworkCore.Metadata.Builders;

namespace Lanronix.SivitCare.Ef.Entities.Maps;

internal class FaturaAciklamaMap : IEntityTypeConfiguration<FaturaAciklama>
{
    public void Configure(EntityTypeBuilder<FaturaAciklama> builder)
    {

        builder
            .Property(p => p.UstNoId)
            .HasColumnName("UST_NO")
            .IsRequired();

        builder
            .Property(p => p.Kodu)
            .HasColumnName("KODU")
            .HasMaxLength(100)
            .IsRequired();

        builder
            .Property(p => p.Aciklama)
            .HasColumnName("ACIKLAMA")
            .HasMaxLength(4000)
            .IsRequired();

        builder.Property(p => p.Aktif).HasColumnName("AKTIF");

        builder
            .Property(p => p.Siralama)
            .HasColumnName("SIRALAMA");

        builder
            .Property(p => p.HastanePasif)
            .HasColumnName("HASTANE_PASIF");

        builder
            .Property(p => p.AlanAciklama)
            .HasColumnName("ALAN_ACIKLAMA");

        // The primary key is the UstNoId and Kodu pair. A given Kodu may repeat under different
        // UstNoId values, but inserting the same pair twice breaks PK_FATURA_ACIKLAMA.
        builder
            .HasKey(p => new { p.UstNoId,p.Kodu })
            .HasName($"PK_FATURA_ACIKLAMA");

        builder.ToTable("FATURA_ACIKLAMA");

    }
}

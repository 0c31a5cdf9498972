/*
 * Maps FaturaAlanlar onto table FATURA_ALANLAR, naming each column explicitly and keying rows on
 * SIRA_NO.
 */
using Microsoft.EntityFrameworkCore;
using Microsoft.EntityFrameworkCore.Metadata.Builders;


namespace Lanronix.SivitCare.Ef.Entities.Maps;

public class FaturaAlanlarMap : IEntityTypeConfiguration<FaturaAlanlar>
{
    public void Configure(EntityTypeBuilder<FaturaAlanlar> builder)
    {

        // SIRA_NO is not given a sequence or a NOT NULL call here. It becomes the primary key
        // below.
        builder
            .Property(p => p.Id)
            .HasColumnName("SIRA_NO");               

        builder.Property(p => p.AlanAdi).HasColumnName("ALAN_ADI");

        builder
            .Property(p => p.AlanAciklama)
            .HasColumnName("ALAN_ACIKLAMA");

       
        builder
          .Property(p => p.Aktif).HasColumnName("AKTIF");

        builder
            .Property(p => p.GuncellemeTarihi).HasColumnName("GUNCELLEME_TARIHI");

        builder
            .HasKey(p => p.Id)
            .HasName($"PK_FATURA_ALANLAR");

        builder.ToTable("FATURA_ALANLAR");

    }
}

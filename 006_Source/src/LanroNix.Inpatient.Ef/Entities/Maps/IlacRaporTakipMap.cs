/*
 * Maps the IlacRaporTakip entity to the ILAC_RAPOR_TAKIP table for Entity Framework Core, giving
 * each property its upper-case column name and capping the two text columns it sizes. EF Core
 * calls Configure once while it builds the model, and the mapping keeps no state of its own.
 */
using LanroNix.EntityFrameworkCore.Extensions;

using Microsoft.EntityFrameworkCore;
using Microsoft.EntityFrameworkCore.Metadata.Builders;

namespace LanroNix.Inpatient.Ef.Entities.Maps;

internal class IlacRaporTakipMap : IEntityTypeConfiguration<IlacRaporTakip>
{
    public void Configure(EntityTypeBuilder<IlacRaporTakip> builder)
    {
        builder.Property(p => p.Aciklama).HasColumnName("ACIKLAMA").HasMaxLength(250);
        builder.Property(p => p.KimlikNo).HasColumnName("KIMLIK_NO").HasMaxLength(15);
        builder.Property(p => p.EtkenMadde).HasColumnName("ETKEN_MADDE");
        builder.Property(p => p.EtkenMaddeKodu).HasColumnName("ETKEN_MADDE_KODU");
        builder.Property(p => p.IslemTarihi).HasColumnName("ISLEM_TARIHI");
        builder.Property(p => p.IslemYapan).HasColumnName("ISLEM_YAPAN");
        builder.Property(p => p.OturumKodu).HasColumnName("OTURUM_KODU");
        builder.Property(p => p.RaporTakipNo).HasColumnName("RAPOR_TAKIP_NO");
        builder.Property(p => p.RaporTarihi).HasColumnName("RAPOR_TARIHI");
        builder.Property(p => p.SonGecerklilikTarihi).HasColumnName("SON_GECERLILIK_TARIHI");
        builder.Property(p => p.RaporAciklama).HasColumnName("RAPOR_ACIKLAMA");
        builder.Property(p => p.Doz1).HasColumnName("DOZ1");
        builder.Property(p => p.Doz2).HasColumnName("DOZ2");
        builder.Property(p => p.DozBirim).HasColumnName("DOZ_BIRIM");
        // No HasKey call appears here, so EF Core's convention makes the property named Id the
        // primary key. Its column is SIRA_NO, tied to the ILAC_RAPOR_TAKIP_ID sequence through the
        // project's HasSequence extension.
        builder.Property(p => p.Id)
            .HasColumnName("SIRA_NO")
            .IsRequired()
            .HasSequence("ILAC_RAPOR_TAKIP_ID");
        builder.ToTable("ILAC_RAPOR_TAKIP");
    }
}

/*
 * Maps StokTakip onto STOK_TAKIP, naming every column, capping RafBilgisi at 50 characters and
 * making Id the primary key PK_STOKTAKIP, drawn from the STOKTAKIP_SIRANO sequence. No index or
 * uniqueness rule is declared, so the model allows several rows with the same StokKodu and
 * StokAltKodu.
 */
using LanroNix.EntityFrameworkCore.Extensions;
using Microsoft.EntityFrameworkCore;
using Microsoft.EntityFrameworkCore.Metadata.Builders;

namespace LanroNix.Inpatient.Ef.Entities.Maps;

internal class StokTakipMap : IEntityTypeConfiguration<StokTakip>
{
    public void Configure(EntityTypeBuilder<StokTakip> builder)
    {
        builder.Property(p => p.AyniyatEczane).HasColumnName("AYNIYAT_ECZANE");
        builder.Property(p => p.BirimAdeti).HasColumnName("BIRIM_ADETI");
        builder.Property(p => p.EskiUrunKayit).HasColumnName("ESKI_URUN_KAYIT");
        builder.Property(p => p.IlacKodu).HasColumnName("ILAC_KODU");
        // KritikMiktar, MaxMiktar and MinMiktar are plain columns with no check constraint here.
        // Any ordering among them, such as MinMiktar staying at or below MaxMiktar, has to be kept
        // by the code that writes them.
        builder.Property(p => p.KritikMiktar).HasColumnName("KRITIK_MIKTAR");
        builder.Property(p => p.MaxMiktar).HasColumnName("MAX_MIKTAR");
        builder.Property(p => p.MinMiktar).HasColumnName("MIN_MIKTAR");
        builder.Property(p => p.RafBilgisi).HasColumnName("RAF_BILGISI").HasMaxLength(50);
        builder.Property(p => p.SabitKurumId).HasColumnName("SABIT_KURUM_ID");
        builder.Property(p => p.Id).HasColumnName("SIRA_NO").IsRequired().HasSequence("STOKTAKIP_SIRANO");
        builder.Property(p => p.StokAltKodu).HasColumnName("STOK_ALT_KODU");
        builder.Property(p => p.StokKodu).HasColumnName("STOK_KODU");
        builder.Property(p => p.StokMiktar).HasColumnName("STOK_MIKTAR");
        builder.Property(p => p.Verilen).HasColumnName("VERILEN");
        builder.HasKey(p => p.Id).HasName("PK_STOKTAKIP");
        builder.ToTable("STOK_TAKIP");
    }
}

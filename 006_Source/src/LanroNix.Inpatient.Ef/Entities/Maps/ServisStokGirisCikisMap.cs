/*
 * Maps the ServisStokGirisCikis entity onto the SERVIS_STOK_GIRIS_CIKIS table. Every property is
 * bound to an explicitly named column. DevirGirisCikis and three of the QR fields get length caps.
 * Id becomes the primary key, drawn from the SERVIS_STOK_GIRIS_CIKIS_NO sequence. No relationships
 * or indexes are configured in this map.
 */
using LanroNix.EntityFrameworkCore.Extensions;
using LanroNix.Inpatient.Ef.Entities.Enums;
using Microsoft.EntityFrameworkCore;
using Microsoft.EntityFrameworkCore.Metadata.Builders;

namespace LanroNix.Inpatient.Ef.Entities.Maps;

internal class ServisStokGirisCikisMap : IEntityTypeConfiguration<ServisStokGirisCikis>
{
    public void Configure(EntityTypeBuilder<ServisStokGirisCikis> builder)
    {
        builder.Property(p => p.Aktif).HasColumnName("AKTIF");
        builder.Property(p => p.DevirGirisCikis).HasColumnName("DEVIR_GIRIS_CIKIS").HasMaxLength(1);
        builder.Property(p => p.FisNo).HasColumnName("FIS_NO");
        builder.Property(p => p.GirisDetayNo).HasColumnName("GIRIS_DETAY_NO");
        builder.Property(p => p.HareketTuru).HasColumnName("HAREKET_TURU");
        builder.Property(p => p.IslemTarihi).HasColumnName("ISLEM_TARIHI");
        builder.Property(p => p.IslemYapan).HasColumnName("ISLEM_YAPAN");
        // Properties that end in Id map to columns that end in SIRANO: LdId maps to LD_SIRANO and
        // LdaId maps to LDA_SIRANO, and StokTakipId and YuklenenId follow the same pattern.
        builder.Property(p => p.LdId).HasColumnName("LD_SIRANO");
        builder.Property(p => p.LdaId).HasColumnName("LDA_SIRANO");
        builder.Property(p => p.Miktar).HasColumnName("MIKTAR");
        builder.Property(p => p.NakilAyrintiNo).HasColumnName("NAKIL_AYRINTI_NO");
        builder.Property(p => p.OrderAyrintiNo).HasColumnName("ORDER_AYRINTI_NO");
        builder.Property(p => p.OrderAyrintiNoSabit).HasColumnName("ORDER_AYRINTI_NO_SABIT");
        builder.Property(p => p.OrderUygulamaNo).HasColumnName("ORDER_UYGULAMA_NO");
        builder.Property(p => p.OturumKodu).HasColumnName("OTURUM_KODU");
        // The QR text columns are capped at 14 characters for QrBarkod and at 20 each for
        // QrPartiNo and QrSeriNo. QrMiat has no cap.
        builder.Property(p => p.QrBarkod).HasColumnName("QR_BARKOD").HasMaxLength(14);
        builder.Property(p => p.QrMiat).HasColumnName("QR_MIAT");
        builder.Property(p => p.QrPartiNo).HasColumnName("QR_PARTI_NO").HasMaxLength(20);
        builder.Property(p => p.QrSeriNo).HasColumnName("QR_SERI_NO").HasMaxLength(20);
        builder.Property(p => p.Id).HasColumnName("SIRA_NO").IsRequired().HasSequence("SERVIS_STOK_GIRIS_CIKIS_NO");
        builder.Property(p => p.SonKullanmaTarihi).HasColumnName("SON_KULLANMA_TARIHI");
        builder.Property(p => p.StYed).HasColumnName("ST_YED");
        builder.Property(p => p.StokAltKodu).HasColumnName("STOK_ALT_KODU");
        builder.Property(p => p.StokTakipId).HasColumnName("STOK_TAKIP_SIRANO");
        builder.Property(p => p.UrunCikisNo).HasColumnName("URUN_CIKIS_NO");
        builder.Property(p => p.YuklenenId).HasColumnName("YUKLENEN_SIRANO");

        // The key constraint takes the literal name SYS_C0013484 instead of a PK_ name like the
        // other maps. Anything that refers to this constraint by name must use that string
        // exactly.
        builder.HasKey(p => p.Id).HasName("SYS_C0013484");
        builder.ToTable("SERVIS_STOK_GIRIS_CIKIS");
    }
}

/*
 * Maps EczUrunImha onto ECZ_URUN_IMHA, the widest of these configurations. It sets a column name
 * for every property, length caps on four text columns, a sequence-backed Id, a named key and four
 * named indexes. It shares the GIRIS_DETAY_NO, URUN_KODU, YIL, DEPO_NO and BUTCE_TURU column names
 * with the EczUrunCikis map. Its single-column indexes cover the same three columns as that map's
 * indexes, and it adds one composite index.
 */
using LanroNix.EntityFrameworkCore.Extensions;
using LanroNix.Inpatient.Ef.Entities;
using Microsoft.EntityFrameworkCore;
using Microsoft.EntityFrameworkCore.Metadata.Builders;

namespace LanroNix.Inpatient.Ef.Entities.Maps
{
    internal class EczUrunImhaMap : IEntityTypeConfiguration<EczUrunImha>
    {
        public void Configure(EntityTypeBuilder<EczUrunImha> builder)
        {
            // AYNIYAT_MAKBUZ_NO and STOK_HAREKET_ID are both capped at 15 characters,
            // DEVIR_CIKIS_TURU at 20 and BUTCE_TURU at one.
            builder.Property(p => p.AyniyatMakbuzNo)
                .HasColumnName("AYNIYAT_MAKBUZ_NO")
                .HasMaxLength(15);

            builder.Property(p => p.BirimFiyati)
                .HasColumnName("BIRIM_FIYATI");

            builder.Property(p => p.ButceTuru)
                .HasColumnName("BUTCE_TURU")
                .HasMaxLength(1);

            builder.Property(p => p.DepoNo)
                .HasColumnName("DEPO_NO");

            builder.Property(p => p.DevirCikisTuru)
                .HasColumnName("DEVIR_CIKIS_TURU")
                .HasMaxLength(20);

            builder.Property(p => p.DonerFisNo)
                .HasColumnName("DONER_FIS_NO");

            builder.Property(p => p.FisId)
                .HasColumnName("FIS_ID");

            builder.Property(p => p.GenelFisNo)
                .HasColumnName("GENEL_FIS_NO");

            builder.Property(p => p.GirisDetayNo)
                .HasColumnName("GIRIS_DETAY_NO");

            builder.Property(p => p.ImhaNo)
                .HasColumnName("IMHA_NO");

            builder.Property(p => p.ImhaTarihi)
                .HasColumnName("IMHA_TARIHI");

            builder.Property(p => p.IslemYapan)
                .HasColumnName("ISLEM_YAPAN");

            // For the five KRMD columns this map sets only the column names, with no required
            // flag, length or default.
            builder.Property(p => p.Krmdinsdate)
                .HasColumnName("KRMDINSDATE");

            builder.Property(p => p.Krmdinsoturumid)
                .HasColumnName("KRMDINSOTURUMID");

            builder.Property(p => p.Krmdlastupdate)
                .HasColumnName("KRMDLASTUPDATE");

            builder.Property(p => p.Krmdlastupoturumid)
                .HasColumnName("KRMDLASTUPOTURUMID");

            builder.Property(p => p.Krmdversiyon)
                .HasColumnName("KRMDVERSIYON");

            builder.Property(p => p.Miktar)
                .HasColumnName("MIKTAR");

            builder.Property(p => p.MuadilKodu)
                .HasColumnName("MUADIL_KODU");

            builder.Property(p => p.OturumKodu)
                .HasColumnName("OTURUM_KODU");

            // As in the other maps, Id lives in SIRA_NO and takes its values through the sequence
            // extension, here under the name ECZ_URUN_IMHA_SIRANO.
            builder.Property(p => p.Id)
                .HasColumnName("SIRA_NO")
                .IsRequired()
                .HasSequence("ECZ_URUN_IMHA_SIRANO");

            builder.Property(p => p.StokHareketId)
                .HasColumnName("STOK_HAREKET_ID")
                .HasMaxLength(15);

            builder.Property(p => p.UrunKodu)
                .HasColumnName("URUN_KODU");

            builder.Property(p => p.Yil)
                .HasColumnName("YIL");

            builder.HasKey(p => p.Id)
                .HasName("SYS_C00489479");

            builder.HasIndex(p => p.GirisDetayNo)
                .HasName("ECZ_EUI_GIRIS_DETAY_NOX");

            builder.HasIndex(p => p.UrunKodu)
                .HasName("ECZ_URUNIMHAX");

            builder.HasIndex(p => p.Yil)
                .HasName("ECZ_URUNIMHAYILX");

            // The composite key order is YIL, DEPO_NO, BUTCE_TURU. It helps filters on YIL alone,
            // on YIL with DEPO_NO, or on all three together, but not filters on DEPO_NO or
            // BUTCE_TURU without YIL.
            builder.HasIndex(p => new { p.Yil, p.DepoNo, p.ButceTuru })
                .HasName("INX_FIS3_YIL_DEPO_BUTCE");

            builder.ToTable("ECZ_URUN_IMHA");
        }
    }
}

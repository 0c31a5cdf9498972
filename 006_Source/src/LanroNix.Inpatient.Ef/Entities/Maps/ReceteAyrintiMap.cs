/*
 * Maps ReceteAyrinti, the widest entity here, onto RECETE_AYRINTI. Every property gets an explicit
 * column name, several get length limits, SIRA_NO is the key and three single-column indexes are
 * declared. Columns set with HasMaxLength(1) hold one-character values. ACIKLAMA and
 * DURUMDEGISTIRMENOTU are bounded at 250 characters and GIDECEKDOZBIRIM at 10. Configure runs once
 * while the model is built, and no relationship involving ReceteNo, UstReceteAyrintiNo or any
 * other column is configured here.
 */
using LanroNix.EntityFrameworkCore.Extensions;
using LanroNix.Inpatient.Ef.Entities;
using LanroNix.Inpatient.Ef.Entities.Enums;
using Microsoft.EntityFrameworkCore;
using Microsoft.EntityFrameworkCore.Metadata.Builders;

namespace LanroNix.Inpatient.Ef.Entities.Maps
{
    internal class ReceteAyrintiMap : IEntityTypeConfiguration<ReceteAyrinti>
    {
        public void Configure(EntityTypeBuilder<ReceteAyrinti> builder)
        {
            builder.Property(p => p.Aciklama)
                .HasColumnName("ACIKLAMA")
                .HasMaxLength(250);

            builder.Property(p => p.Actok)
                .HasColumnName("ACTOK");

            // HasMaxLength(1) here and on CV_ORDER, ISTEM_YAPILSIN, LUZUMU_HALINDE, ONAYLI_BITIS,
            // STOKTAN_UYGULANACAK, SERUMLA_BIRLIKTE and BITTI limits each column to one character.
            // A longer value exceeds the declared size.
            builder.Property(p => p.AmeliyatSonrasiOrder)
                .HasColumnName("AMELIYAT_SONRASI_ORDER")
                .HasMaxLength(1);

            builder.Property(p => p.CvOrder)
                .HasColumnName("CV_ORDER")
                .HasMaxLength(1);

            builder.Property(p => p.DepoNo)
                .HasColumnName("DEPO_NO");

            builder.Property(p => p.DozZamanAraligi)
                .HasColumnName("DOZ_ZAMAN_ARALIGI");

            builder.Property(p => p.DozZamanTur)
                .HasColumnName("DOZ_ZAMAN_TUR");

            builder.Property(p => p.Durumu)
                .HasColumnName("DURUMU");

            builder.Property(p => p.GidecekDoz)
                .HasColumnName("GIDECEKDOZ");

            // The unit column next to GIDECEKDOZ is capped at 10 characters, while the dose column
            // itself gets no limit in this map.
            builder.Property(p => p.GidecekDozBirim)
                .HasColumnName("GIDECEKDOZBIRIM")
                .HasMaxLength(10);

            builder.Property(p => p.Girilenambalajmiktari)
                .HasColumnName("GIRILENAMBALAJMIKTARI");

            builder.Property(p => p.Girilenambalajsaati)
                .HasColumnName("GIRILENAMBALAJSAATI");

            builder.Property(p => p.GunHaftaAy)
                .HasColumnName("GUNHAFTAAY");

            builder.Property(p => p.IlacKodu)
                .HasColumnName("ILAC_KODU");

            builder.Property(p => p.IslemYapan)
                .HasColumnName("ISLEM_YAPAN");

            builder.Property(p => p.IstemNo)
                .HasColumnName("ISTEM_NO");

            builder.Property(p => p.IstemYapan)
                .HasColumnName("ISTEM_YAPAN");

            builder.Property(p => p.IstemYapildi)
                .HasColumnName("ISTEM_YAPILDI");

            builder.Property(p => p.IstemYapilsin)
                .HasColumnName("ISTEM_YAPILSIN")
                .HasMaxLength(1);

            builder.Property(p => p.KayitTarihi)
                .HasColumnName("KAYIT_TARIHI");

            builder.Property(p => p.KullanimSekli)
                .HasColumnName("KULLANIM_SEKLI");

            builder.Property(p => p.LuzumuHalinde)
                .HasColumnName("LUZUMU_HALINDE")
                .HasMaxLength(1);

            builder.Property(p => p.OnayliBitis)
                .HasColumnName("ONAYLI_BITIS")
                .HasMaxLength(1);

            builder.Property(p => p.OrderTuru)
                .HasColumnName("ORDER_TURU");

            builder.Property(p => p.ReceteNo)
                .HasColumnName("RECETE_NO");

            // ServisStokId maps to SERVIS_STOK_SIRANO, just as OrderHizmetId maps to
            // ORDERHIZMET_SIRANO in the detail map. The column name cannot be inferred from the
            // property name, so this mapping is where the two are tied together.
            builder.Property(p => p.ServisStokId)
                .HasColumnName("SERVIS_STOK_SIRANO");

            // Id is the key declared below under PK_RECETEAYRINTI. UstReceteAyrintiNo is a
            // separate plain column, and no link between it and Id is configured in this map.
            builder.Property(p => p.Id)
                .HasColumnName("SIRA_NO")
                .IsRequired()
                .HasSequence<int>("RECETE_AYRINTI_SIRANO");

            builder.Property(p => p.SonradanEklenen)
                .HasColumnName("SONRADAN_EKLENEN");

            builder.Property(p => p.Turu)
                .HasColumnName("TURU");

            builder.Property(p => p.UstReceteAyrintiNo)
                .HasColumnName("USTRECETEAYRINTINO");

            builder.Property(p => p.V1)
                .HasColumnName("V1");

            builder.Property(p => p.V2)
                .HasColumnName("V2");

            builder.Property(p => p.StokKodu)
                .HasColumnName("STOK_KODU");

            builder.Property(p => p.GeriIade)
                .HasColumnName("GERI_IADE");

            builder.Property(p => p.Uygulandi)
                .HasColumnName("UYGULANDI");

            builder.Property(p => p.StoktanUygulanacak)
                .HasColumnName("STOKTAN_UYGULANACAK")
                .HasMaxLength(1);

            builder.Property(p => p.DurumDegistirmeNotu)
                .HasColumnName("DURUMDEGISTIRMENOTU")
                .HasMaxLength(250);

            builder.Property(p => p.Kutu)
                .HasColumnName("KUTU");

            builder.Property(p => p.DakikadaGidecekMiktar)
                .HasColumnName("DAKIKADA_GIDECEK_MIKTAR");

            builder.Property(p => p.BitecegiSure)
                .HasColumnName("BITECEGI_SURE");

            builder.Property(p => p.AntibiyotikTedaviTuru)
                .HasColumnName("ANTIBIYOTIK_TEDAVI_TURU");

            builder.Property(p => p.GozBilgisi)
                .HasColumnName("GOZ_BILGISI");

            builder.Property(p => p.SerumlaBirlikte)
                .HasColumnName("SERUMLA_BIRLIKTE")
                .HasMaxLength(1);

            builder.Property(p => p.Bitti)
                .HasColumnName("BITTI")
                .HasMaxLength(1);

            // The three indexes that follow each cover one column, so none of them serves a
            // combined lookup the way the composite NDX_ORDER_UYGULAMA_BILGI1 does.
            builder.HasKey(p => p.Id)
                .HasName("PK_RECETEAYRINTI");

            builder.HasIndex(p => p.ReceteNo)
                .HasName("RAYRINTI_RECNO");

            builder.HasIndex(p => p.IlacKodu)
                .HasName("RECETE_AYR_ILACKODUX");

            builder.HasIndex(p => p.IstemNo)
                .HasName("RECETEAYISTEMNOX");

            // ToTable comes last, but its position does not matter, because the builder collects
            // every setting before the model is finalized.
            builder.ToTable("RECETE_AYRINTI");
        }
    }
}

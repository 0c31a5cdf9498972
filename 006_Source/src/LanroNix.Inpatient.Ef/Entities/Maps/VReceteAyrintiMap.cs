/*
 * Maps VReceteAyrinti onto the VRECETEAYRINTI relation for EF Core, giving each property a column
 * name and, for text columns, a maximum length. Many property names differ from their column
 * names, so the string literal is the only link between them. Changing a literal points the
 * property at another column, while renaming only the property leaves the mapping intact. No key,
 * index or relationship is configured explicitly here.
 */
using LanroNix.Inpatient.Ef.Entities;
using Microsoft.EntityFrameworkCore;
using Microsoft.EntityFrameworkCore.Metadata.Builders;
using LanroNix.EntityFrameworkCore.Extensions;

namespace LanroNix.Inpatient.Ef.Entities.Maps
{
    internal class VReceteAyrintiMap : IEntityTypeConfiguration<VReceteAyrinti>
    {
        /// <summary>
        /// No HasKey call appears, so EF Core's convention makes the property named Id the key. It
        /// is mapped to RECETEAYRINTISIRANO further down.
        /// </summary>
        public void Configure(EntityTypeBuilder<VReceteAyrinti> builder)
        {
            builder.Property(p => p.AntibiyotikTedaviTuru).HasColumnName("ANTIBIYOTIK_TEDAVI_TURU");
            builder.Property(p => p.BitecegiSure).HasColumnName("BITECEGI_SURE");
            // HasMaxLength only records the column size, which is used for parameter sizing and
            // for any schema EF generates. EF Core itself does not reject a longer string on save
            // and leaves that to the database.
            builder.Property(p => p.CvOrder).HasColumnName("CV_ORDER").HasMaxLength(1);
            builder.Property(p => p.DakikadaGidecekMiktar).HasColumnName("DAKIKADA_GIDECEK_MIKTAR");
            builder.Property(p => p.DepoAd).HasColumnName("DEPO_ADI").HasMaxLength(40);
            builder.Property(p => p.Doz).HasColumnName("DOZ").HasMaxLength(93);
            builder.Property(p => p.Doz1).HasColumnName("DOZ1");
            builder.Property(p => p.Doz2).HasColumnName("DOZ2");
            builder.Property(p => p.Durumu).HasColumnName("DURUMU");
            builder.Property(p => p.GidecekDoz).HasColumnName("GIDECEKDOZ").HasMaxLength(51);
            builder.Property(p => p.GirilenAmbalajMiktari).HasColumnName("GIRILENAMBALAJMIKTARI").HasMaxLength(99);
            builder.Property(p => p.Girilenambalajsaati).HasColumnName("GIRILENAMBALAJSAATI");
            builder.Property(p => p.GorunenMiktar).HasColumnName("GORUNEN_MIKTAR");
            builder.Property(p => p.IlacKodu).HasColumnName("ILAC_KODU");
            // The column ILACMALZEMES does not share the property name IlacMalzemeAd, so raw SQL
            // must use the column name. The same applies to KULLANICI, KULLANIMSEKLIS, ORDERTURUS
            // and RECETEORDERS.
            builder.Property(p => p.IlacMalzemeAd).HasColumnName("ILACMALZEMES").HasMaxLength(7);
            builder.Property(p => p.ImhaSuresi).HasColumnName("IMHA_SURESI");
            builder.Property(p => p.IstemNo).HasColumnName("ISTEM_NO");
            builder.Property(p => p.IstemYapildi).HasColumnName("ISTEM_YAPILDI");
            builder.Property(p => p.KayitTarihi).HasColumnName("KAYIT_TARIHI");
            builder.Property(p => p.KullaniciId).HasColumnName("KULLANICI");
            builder.Property(p => p.KullaniciAd).HasColumnName("KULLANICIADI").HasMaxLength(60);
            builder.Property(p => p.KullanimSekliAd).HasColumnName("KULLANIMSEKLIS").HasMaxLength(500);
            builder.Property(p => p.LuzumuHalinde).HasColumnName("LUZUMU_HALINDE").HasMaxLength(1);
            builder.Property(p => p.OnayliBitis).HasColumnName("ONAYLI_BITIS").HasMaxLength(1);
            builder.Property(p => p.OnkayitId).HasColumnName("ONKAYITSIRANO");
            builder.Property(p => p.OrderTuru).HasColumnName("ORDER_TURU");
            builder.Property(p => p.OrderTurAd).HasColumnName("ORDERTURUS").HasMaxLength(17);
            builder.Property(p => p.ReceteNo).HasColumnName("RECETE_NO");
            builder.Property(p => p.ReceteRenk).HasColumnName("RECETE_RENK");
            builder.Property(p => p.ReceteAyrintiIptalNotu).HasColumnName("RECETEAYRINTIIPTALNOTU").HasMaxLength(250);
            builder.Property(p => p.ReceteAyrintiIptalNotVar).HasColumnName("RECETEAYRINTIIPTALNOTVAR").HasMaxLength(1);
            builder.Property(p => p.ReceteAyrintiNotu).HasColumnName("RECETEAYRINTINOTU").HasMaxLength(250);
            builder.Property(p => p.ReceteAyrintiNotVar).HasColumnName("RECETEAYRINTINOTVAR").HasMaxLength(1);
            // This is the conventional key column. IsRequired makes it non-nullable, so a row
            // without a value here cannot become a tracked VReceteAyrinti.
            builder.Property(p => p.Id).HasColumnName("RECETEAYRINTISIRANO").IsRequired();
            builder.Property(p => p.ReceteKayitTarihi).HasColumnName("RECETEKAYITTARIHI");
            builder.Property(p => p.ReceteNotu).HasColumnName("RECETENOTU").HasMaxLength(200);
            builder.Property(p => p.ReceteOrderAd).HasColumnName("RECETEORDERS").HasMaxLength(6);
            // Apart from Id, ReceteId is the only required column. ReceteNo above maps to a
            // different column and has no IsRequired, so the two are not interchangeable.
            builder.Property(p => p.ReceteId).HasColumnName("RECETESIRANO").IsRequired();
            builder.Property(p => p.SabitKurumId).HasColumnName("SABIT_KURUM_ID");
            builder.Property(p => p.SonradanEklenen).HasColumnName("SONRADAN_EKLENEN");
            builder.Property(p => p.StoktanUygulanacak).HasColumnName("STOKTAN_UYGULANACAK").HasMaxLength(1);
            builder.Property(p => p.TpnAmbalajBirimi).HasColumnName("TPN_AMBALAJ_BIRIMI").HasMaxLength(10);
            builder.Property(p => p.TpnAmbalajMiktari).HasColumnName("TPN_AMBALAJ_MIKTARI");
            builder.Property(p => p.UstReceteAyrintiNo).HasColumnName("USTRECETEAYRINTINO");
            builder.Property(p => p.UygulamaKodu).HasColumnName("UYGULAMAKODU").HasMaxLength(25);
            builder.Property(p => p.UygulamaTanimi).HasColumnName("UYGULAMATANIMI").HasMaxLength(4000);
            builder.Property(p => p.Uygulanan).HasColumnName("UYGULANAN");
            // Because this relation is mapped with ToTable, EF Core treats VRECETEAYRINTI like a
            // table for queries and change tracking.
            builder.ToTable("VRECETEAYRINTI");
        }
    }
}

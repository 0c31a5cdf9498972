/*
 * Maps VYuklenenHizmetler onto the VYUKLENEN_HIZMETLER table for EF Core by binding each property
 * to its column in Configure. Unlike the other three maps here, it declares no key, so EF Core's
 * convention takes the property named Id as the key.
 */
using Lanronix.SivitCare.Ef.Entities.Enums;
using Microsoft.EntityFrameworkCore;
using Microsoft.EntityFrameworkCore.Metadata.Builders;

#nullable disable
#pragma warning disable

namespace Lanronix.SivitCare.Ef.Entities.Maps
{
    public class VYuklenenHizmetlerMap : IEntityTypeConfiguration<VYuklenenHizmetler>
    {
        public void Configure(EntityTypeBuilder<VYuklenenHizmetler> builder)
        {
            // Only Id is marked required, and only YatPol gets a length. The nullability and size
            // of every other column come from the property types and the provider's defaults.
            builder.Property(p => p.Id).HasColumnName("SIRA_NO").IsRequired();
            builder.Property(p => p.OnkayitId).HasColumnName("ONKAYIT_SIRANO");
            builder.Property(p => p.TetkikKodu).HasColumnName("TETKIK_KODU");
            // Several property names differ from their columns (KimlikId to KIMLIK_NO, DoktorId to
            // DOKTOR_KODU, OnkayitId to ONKAYIT_SIRANO). LINQ queries must use the property names,
            // while raw SQL must use the column names.
            builder.Property(p => p.KimlikId).HasColumnName("KIMLIK_NO");
            builder.Property(p => p.DoktorId).HasColumnName("DOKTOR_KODU");
            builder.Property(p => p.TetkikDurumu).HasColumnName("TETKIKDURUMU");
            builder.Property(p => p.IslemTarihi).HasColumnName("ISLEM_TARIHI");
            builder.Property(p => p.Fiyat).HasColumnName("FIYAT");
            builder.Property(p => p.DsPuan).HasColumnName("DS_PUAN");
            builder.Property(p => p.Kullanici).HasColumnName("ISLEM_GIREN_KULLANICI");
            builder.Property(p => p.HizmetKodu).HasColumnName("HIZMET_KODU");
            builder.Property(p => p.HizmetAdi).HasColumnName("HIZMET_ADI");
            builder.Property(p => p.Adet).HasColumnName("ADET");
            builder.Property(p => p.IslemYapanDr).HasColumnName("ISLEM_YAPAN_DR");
            builder.Property(p => p.IstemYapanDr).HasColumnName("ISTEM_YAPAN_DR");
            builder.Property(p => p.YatPol).HasColumnName("YAT_POL").HasMaxLength(1);
            builder.Property(p => p.ProtokolNo).HasColumnName("PROTOKOL_NO");
            builder.Property(p => p.GrupKodu).HasColumnName("GRUP_KODU");
            // KullaniciId maps to ISLEM_YAPAN, while Kullanici above maps to
            // ISLEM_GIREN_KULLANICI, so the two are separate columns.
            builder.Property(p => p.KullaniciId).HasColumnName("ISLEM_YAPAN");
            builder.Property(p => p.GelirKodu).HasColumnName("GELIR_KODU");
            builder.Property(p => p.RandevuBaglanti).HasColumnName("RANDEVU_BAGLANTI");
            builder.Property(p => p.IstemNo).HasColumnName("ISTEM_NO");

            builder.ToTable("VYUKLENEN_HIZMETLER");
        }
    }
}

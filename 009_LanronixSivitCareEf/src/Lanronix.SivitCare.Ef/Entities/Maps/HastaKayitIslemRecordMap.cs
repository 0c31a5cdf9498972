/*
 * Maps HastaKayitIslemRecord to HASTA_KAYIT_ISLEM_RECORD, one row per registration movement. Id is
 * key PK_HASTA_KAYIT_ISLEM_RECORD with the HASTA_KAYIT_ISLEM_RECORD_ID sequence. Only Id, the stay
 * link and ProtokolNo are marked required; the rest are nullable codes, dates or bounded text.
 */
using LanroNix.EntityFrameworkCore.Extensions;
using Microsoft.EntityFrameworkCore;
using Microsoft.EntityFrameworkCore.Metadata.Builders;

namespace Lanronix.SivitCare.Ef.Entities.Maps;

internal class HastaKayitIslemRecordMap : IEntityTypeConfiguration<HastaKayitIslemRecord>
{
    public void Configure(EntityTypeBuilder<HastaKayitIslemRecord> builder)
    {
        builder.Property(p => p.Id).HasColumnName("ID").IsRequired().HasSequence("HASTA_KAYIT_ISLEM_RECORD_ID");
        // Property and column names differ: OnKayitId is stored in ONKAYIT_SIRANO.
        builder.Property(p => p.OnKayitId).HasColumnName("ONKAYIT_SIRANO").IsRequired();
        // Movement type, unit code and arrival type are nullable ints on the entity, so rows
        // without them are accepted.
        builder.Property(p => p.HareketTuru).HasColumnName("HAREKET_TURU");
        builder.Property(p => p.BirimKodu).HasColumnName("BIRIM_KODU");
        builder.Property(p => p.HastaGelisTuru).HasColumnName("HASTA_GELIS_TURU");
        builder.Property(p => p.Tarih).HasColumnName("TARIH");
        // ProtokolNo is a non-nullable int marked required, so every row needs a protocol number.
        builder.Property(p => p.ProtokolNo).HasColumnName("PROTOKOL_NO").IsRequired();
        // Barcode is capped at 50 characters; every other text column in this mapping is capped at
        // 250.
        builder.Property(p => p.Barkod).HasColumnName("BARKOD").HasMaxLength(50);
        builder.Property(p => p.GonderenBirimAdi).HasColumnName("GONDEREN_BIRIM_ADI").HasMaxLength(250);
        builder.Property(p => p.HizmetBirimAdi).HasColumnName("HIZMET_BIRIM_ADI").HasMaxLength(250);
        builder.Property(p => p.TarafindanHizmetAlanAd).HasColumnName("TARAFINDAN_HIZMET_ALAN_AD").HasMaxLength(250);
        builder.Property(p => p.YatanBirimAdi).HasColumnName("YATAN_BIRIM_ADI").HasMaxLength(250);
        builder.Property(p => p.YatisAboRtmAdi).HasColumnName("YATIS_ABO_RTM_ADI").HasMaxLength(250);
        builder.Property(p => p.HastaNedeniAdi).HasColumnName("HASTA_NEDENI_ADI").HasMaxLength(250);
        builder.Property(p => p.TaniAdi).HasColumnName("TANI_ADI").HasMaxLength(250);
        builder.Property(p => p.IlkSonuc).HasColumnName("ILK_SONUC").HasMaxLength(250);
        // Service start and end are separate nullable dates; this mapping sets no ordering between
        // them.
        builder.Property(p => p.HizmetBaslamaTarihi).HasColumnName("HIZMET_BASLAMA_TARIHI");
        builder.Property(p => p.HizmetBitisTarihi).HasColumnName("HIZMET_BITIS_TARIHI");
        builder.HasKey(p => p.Id).HasName("PK_HASTA_KAYIT_ISLEM_RECORD");
        builder.ToTable("HASTA_KAYIT_ISLEM_RECORD");
    }
}

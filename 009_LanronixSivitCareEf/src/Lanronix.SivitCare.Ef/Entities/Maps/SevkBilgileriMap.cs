/*
 * Maps the SevkBilgileri entity onto the SEVK_BILGILERI table for EF Core. Each property gets an
 * explicit upper-case column name, and several string columns get a maximum length. The key and
 * three secondary indexes get fixed database names. EF Core calls Configure while it builds the
 * model once this configuration is applied to the context. The builder calls only record metadata,
 * so their order inside Configure does not change the result.
 */
using LanroNix.EntityFrameworkCore.Extensions;
using Microsoft.EntityFrameworkCore;
using Microsoft.EntityFrameworkCore.Infrastructure;
using Microsoft.EntityFrameworkCore.Metadata;
using Microsoft.EntityFrameworkCore.Metadata.Builders;
using Microsoft.EntityFrameworkCore.Storage.ValueConversion;

namespace Lanronix.SivitCare.Ef.Entities.Maps
{
    /// <summary>
    /// Internal, so it is visible only inside this assembly and has to be applied to the model from
    /// code within it.
    /// </summary>
    internal class SevkBilgileriMap : IEntityTypeConfiguration<SevkBilgileri>
    {
        public void Configure(EntityTypeBuilder<SevkBilgileri> builder)
        {
            // SIRA_NO is the key column and is tied, through the imported HasSequence extension,
            // to the sequence named here; the string is the sequence's database name and has to be
            // kept in step with the database if either is renamed.
            builder.Property(p => p.Id)            
             .HasColumnName("SIRA_NO")
             .IsRequired()
             .HasSequence<int>("SEVK_BILGILERI_SIRANO");
            // YatPol is limited to one character and is also the leading column of
            // SEVK_BILGILERI_IDX1 below.
            builder.Property(p => p.YatPol)
              .HasColumnName("YAT_POL")
              .HasMaxLength(1);

            // Properties mapped with only a column name keep EF Core conventions: nullability
            // follows the property's CLR type, and column size is left to the provider.
            builder.Property(p => p.ProtokolNo)
              .HasColumnName("PROTOKOL_NO");

            builder.Property(p => p.OnkayitId)
              .HasColumnName("ONKAYIT_SIRANO");

            builder.Property(p => p.Nakleden)
              .HasColumnName("NAKLEDEN");

            builder.Property(p => p.SevkYeri)
              .HasColumnName("SEVK_YERI");

            builder.Property(p => p.SevkEdilenBrans)
              .HasColumnName("SEVK_EDILEN_BRANS");

            builder.Property(p => p.SevkTuru)
              .HasColumnName("SEVK_TURU");

            builder.Property(p => p.SevkSekli)
              .HasColumnName("SEVK_SEKLI");

            // The limits in this map (1, 20, 50, 70, 250, 500, 1000) set the declared column size
            // used for schema and parameters, so a value longer than its limit does not fit the
            // column.
            builder.Property(p => p.RefakatNotu)
              .HasColumnName("REFAKAT_NOTU")
              .HasMaxLength(250);

            builder.Property(p => p.SevkTarihi)
              .HasColumnName("SEVK_TARIHI");

            builder.Property(p => p.Aciklama)
              .HasColumnName("ACIKLAMA")
              .HasMaxLength(500);

            builder.Property(p => p.DisSevkNedeni)
              .HasColumnName("DIS_SEVK_NEDENI");

            builder.Property(p => p.Havayolu)
              .HasColumnName("HAVAYOLU")
              .HasMaxLength(1);

            builder.Property(p => p.Doktorlu)
              .HasColumnName("DOKTORLU")
              .HasMaxLength(1);

            builder.Property(p => p.DigerSevkNedeni)
              .HasColumnName("DIGER_SEVK_NEDENI")
              .HasMaxLength(50);

            builder.Property(p => p.EsevkNo)
              .HasColumnName("ESEVK_NO");

            builder.Property(p => p.SevkTakipNo)
              .HasColumnName("SEVK_TAKIP_NO")
              .HasMaxLength(20);

            builder.Property(p => p.MutatRaporId)
              .HasColumnName("MUTAT_RAPOR_ID");

            builder.Property(p => p.Nakleden1)
              .HasColumnName("NAKLEDEN1");

            builder.Property(p => p.Nakleden2)
              .HasColumnName("NAKLEDEN2");

            builder.Property(p => p.MSonucKodu)
              .HasColumnName("M_SONUC_KODU")
              .HasMaxLength(20);

            builder.Property(p => p.MSonucAciklama)
              .HasColumnName("M_SONUC_ACIKLAMA")
              .HasMaxLength(1000);

            builder.Property(p => p.SevkSuresi)
              .HasColumnName("SEVK_SURESI");

            builder.Property(p => p.BulunmayanBrans)
              .HasColumnName("BULUNMAYAN_BRANS");

            builder.Property(p => p.BulunmayanCihaz)
              .HasColumnName("BULUNMAYAN_CIHAZ");

            builder.Property(p => p.AmbulansTipi)
              .HasColumnName("AMBULANS_TIPI");

            builder.Property(p => p.KurumSevkNedeni)
              .HasColumnName("KURUM_SEVK_NEDENI");

            builder.Property(p => p.Kilitli)
              .HasColumnName("KILITLI");

            builder.Property(p => p.RefakatciAdi)
              .HasColumnName("REFAKATCI_ADI")
              .HasMaxLength(70);

            builder.Property(p => p.IslemYapan)
              .HasColumnName("ISLEM_YAPAN");

            builder.Property(p => p.TkhkSevkNedeni1)
              .HasColumnName("TKHK_SEVK_NEDENI_1");

            builder.Property(p => p.MSevkAraci)
              .HasColumnName("MSEVK_ARACI");

            builder.Property(p => p.MSevkNedeni)
              .HasColumnName("MSEVK_NEDENI");

            builder.Property(p => p.MTedaviTipi)
              .HasColumnName("MTEDAVI_TIPI");

            builder.Property(p => p.MSevkAraciNedeni)
              .HasColumnName("MSEVK_ARACI_NEDENI")
              .HasMaxLength(500);

            // Naming the constraint PK_SEVKBILGILERI replaces EF Core's default name, which would
            // be PK_ followed by the table name, PK_SEVK_BILGILERI.
            builder.HasKey(p => p.Id).HasName("PK_SEVKBILGILERI");

            // Explicit index names replace EF Core's IX_-prefixed convention names.
            builder.HasIndex(p => p.SevkYeri)
                .HasDatabaseName("INX_SEVK_BILGILERI_SY");

            // The column order is YatPol then ProtokolNo, so lookups on YatPol alone, or on both
            // columns, can use this index, while lookups on ProtokolNo alone generally cannot;
            // swapping the two changes which queries it helps.
            builder.HasIndex(p => new { p.YatPol, p.ProtokolNo })
                .HasDatabaseName("SEVK_BILGILERI_IDX1");

            builder.HasIndex(p => p.OnkayitId)
                .HasDatabaseName("SEVK_BILGILERI_IDX2");

            // Calling ToTable last is fine because the builder gathers all settings before the
            // model is finalized.
            builder.ToTable("SEVK_BILGILERI");
        }
    }
}

/*
 * Maps BulasiciHastalik onto BULASICI_OK: column names, NOT NULL rules for the first ten mapped
 * properties, string lengths for the case and address fields, a named key constraint and five
 * single-column indexes. The required columns come first and the optional address block follows.
 * Builder calls do not depend on order, so placing HasKey, the indexes and ToTable at the end
 * changes nothing in the resulting model.
 */
using LanroNix.EntityFrameworkCore.Extensions;
using Microsoft.EntityFrameworkCore;
using Microsoft.EntityFrameworkCore.Metadata.Builders;

namespace Lanronix.SivitCare.Ef.Entities.Maps
{
    internal class BulasiciHastalikMap : IEntityTypeConfiguration<BulasiciHastalik>
    {
        public void Configure(EntityTypeBuilder<BulasiciHastalik> builder)
        {
            // SIRA_NO is the key column and is filled through HasSequence with BULASICI_OK_SIRANO.
            builder.Property(p => p.Id)
               .HasColumnName("SIRA_NO")
               .IsRequired()
               .HasSequence<int>("BULASICI_OK_SIRANO");

            builder.Property(p => p.IslemTarihi).
                HasColumnName("ISLEM_TARIHI")
                .IsRequired();

            builder.Property(p => p.KimlikNo).
                HasColumnName("KIMLIK_NO")
                .IsRequired();

            // OnkayitId maps to ONKAYIT_SIRANO; because the property and column names differ, raw
            // SQL must use the column name.
            builder.Property(p => p.OnkayitId).
                HasColumnName("ONKAYIT_SIRANO")
                .IsRequired();

            // YatPol is required and one character long, so an insert with a null value fails at
            // the database.
            builder.Property(p => p.YatPol).
                HasColumnName("YAT_POL").HasMaxLength(1)
                .IsRequired();

            builder.Property(p => p.ProtokolNo).
                HasColumnName("PROTOKOL_NO")
                .IsRequired();

            builder.Property(p => p.IslemYapan).
                HasColumnName("ISLEM_YAPAN")
                .IsRequired();

            builder.Property(p => p.OturumKodu).
                HasColumnName("OTURUM_KODU")
                .IsRequired();

            builder.Property(p => p.Turu).
                HasColumnName("TURU")
                .IsRequired();

            // BELIRTININ_BASLADIGI_TARIH is the last required column; every column from GOSTER
            // onward may be null.
            builder.Property(p => p.BelirtininBasladigiTarih).
                HasColumnName("BELIRTININ_BASLADIGI_TARIH")
                .IsRequired();

            builder.Property(p => p.Goster).
                HasColumnName("GOSTER");

            builder.Property(p => p.VakaTipi).
                HasColumnName("VAKA_TIPI");

            builder.Property(p => p.VakaDurumu).
                HasColumnName("VAKA_DURUMU").HasMaxLength(10);

            builder.Property(p => p.Onay).
                HasColumnName("ONAY").HasMaxLength(1);

            builder.Property(p => p.BildirimNotu).
                HasColumnName("BILDIRIM_NOTU").HasMaxLength(200);

            builder.Property(p => p.TaniKodu).
                HasColumnName("TANI_KODU").HasMaxLength(10);

            // The address is stored as code and name pairs for each level (IL, ILCE, BUCAK, KOY,
            // MAHALLE, CSBM); only the name columns get a 100-character length, and the code
            // columns take their type from the property.
            builder.Property(p => p.IlKodu).
                HasColumnName("IL_KODU");

            builder.Property(p => p.IlAdi).
                HasColumnName("IL_ADI").HasMaxLength(100);

            builder.Property(p => p.IlceKodu).
                HasColumnName("ILCE_KODU");

            builder.Property(p => p.IlceAdi).
                HasColumnName("ILCE_ADI").HasMaxLength(100);

            builder.Property(p => p.BucakKodu).
                HasColumnName("BUCAK_KODU");

            builder.Property(p => p.BucakAdi).
                HasColumnName("BUCAK_ADI").HasMaxLength(100);

            builder.Property(p => p.KoyKodu).
                HasColumnName("KOY_KODU");

            builder.Property(p => p.KoyAdi).
                HasColumnName("KOY_ADI").HasMaxLength(100);

            builder.Property(p => p.MahalleKodu).
                HasColumnName("MAHALLE_KODU");

            builder.Property(p => p.MahalleAdi).
                HasColumnName("MAHALLE_ADI").HasMaxLength(100);

            builder.Property(p => p.CsbmKodu).
                HasColumnName("CSBM_KODU");

            builder.Property(p => p.CsbmAdi).
                HasColumnName("CSBM_ADI").HasMaxLength(100);

            // Door numbers are stored as strings of up to 100 characters rather than as numbers.
            builder.Property(p => p.DisKapiNo).
                HasColumnName("DIS_KAPI_NO").HasMaxLength(100);

            builder.Property(p => p.IcKapiNo).
                HasColumnName("IC_KAPI_NO").HasMaxLength(100);

            // The key constraint is named PK_BULASICI_OK explicitly instead of taking EF's
            // generated name.
            builder.HasKey(p => p.Id)
                .HasName("PK_BULASICI_OK");

            // Each HasIndex builds a separate non-unique index on one column, so several records
            // may share a KimlikNo, and a filter on two of these columns together has no single
            // composite index.
            builder.HasIndex(p => p.KimlikNo)
                .HasDatabaseName("BULASICI_OK_KIMLIKNO");

            builder.HasIndex(p => p.OnkayitId)
                .HasDatabaseName("BULASICI_OK_ONKAYITSIRANO");

            builder.HasIndex(p => p.ProtokolNo)
                .HasDatabaseName("BULASICI_OK_PROTOKOLNO");

            builder.HasIndex(p => p.Turu)
                .HasDatabaseName("BULASICI_OK_TURU");

            // The YatPol index covers a one-character column; BULASICI_OK_YP is the name
            // migrations and the database will show.
            builder.HasIndex(p => p.YatPol)
                .HasDatabaseName("BULASICI_OK_YP");

            builder.ToTable("BULASICI_OK");
        }
    }
}

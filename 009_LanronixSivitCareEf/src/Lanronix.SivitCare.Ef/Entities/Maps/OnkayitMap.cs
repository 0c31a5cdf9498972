/*
 * Maps the Onkayit entity onto the ONKAYIT table for EF Core. Each property gets its column name,
 * and a few also get a required flag or a length cap. The key is tied through HasSequence to a
 * named sequence and to a named primary-key constraint. Single-column indexes are declared with
 * fixed database names. EF Core calls Configure while it builds the model, so these settings
 * decide the names it uses for queries and migrations.
 */
using LanroNix.EntityFrameworkCore.Extensions;
using Microsoft.EntityFrameworkCore;
using Microsoft.EntityFrameworkCore.Metadata.Builders;
using Lanronix.SivitCare.Ef.Entities.Enums;

namespace Lanronix.SivitCare.Ef.Entities.Maps;

/// <summary>
/// <see cref="Onkayit"/> entitesinin tablo tanımlamalarının yapıldığı class
/// </summary>
internal class OnkayitMap : IEntityTypeConfiguration<Onkayit>
{
    /// <inheritdoc cref="IEntityTypeConfiguration{Onkayit}.Configure" />
    public void Configure(EntityTypeBuilder<Onkayit> builder)
    {
        // SIRA_NO is required and passed to HasSequence, from the imported extensions, with the
        // sequence name ONKAYIT_SIRANO_ID. The same property becomes the key named PK_ONKAYIT
        // further down.
        builder.Property(p => p.Id).HasColumnName("SIRA_NO").IsRequired().HasSequence("ONKAYIT_SIRANO_ID");
        // KimlikNo, PolSer and PolSerAlt are the only other required columns, and each also gets
        // its own single-column index below.
        builder.Property(p => p.KimlikNo).HasColumnName("KIMLIK_NO").IsRequired();
        builder.Property(p => p.PolSer).HasColumnName("POL_SER").IsRequired();
        builder.Property(p => p.PolSerAlt).HasColumnName("POL_SER_ALT").IsRequired();
        builder.Property(p => p.Doktor).HasColumnName("DOKTOR");
        // YAT_POL is capped at one character.
        builder.Property(p => p.YatPol).HasColumnName("YAT_POL").HasMaxLength(1);
        builder.Property(p => p.ProtokolNo).HasColumnName("PROTOKOL_NO");
        builder.Property(p => p.CikisTarihi).HasColumnName("CIKIS_TARIHI");
        builder.Property(p => p.YprotokolNo).HasColumnName("YPROTOKOL_NO");
        builder.Property(p => p.YattigiOda).HasColumnName("YATTIGI_ODA");
        builder.Property(p => p.SabitKurumId).HasColumnName("SABIT_KURUM_ID");
        builder.Property(p => p.OdaNo).HasColumnName("ODA_NO");
        builder.Property(p => p.KayitTarihi).HasColumnName("KAYIT_TARIHI");
        builder.Property(p => p.DosyaAcmaTarihi).HasColumnName("DOSYA_ACMA_TARIH");
        builder.Property(p => p.DosyaTuru).HasColumnName("DOSYA_TURU");
        builder.Property(p => p.Yatis).HasColumnName("YATIS");
        builder.Property(p => p.TahminiYatacagiGun).HasColumnName("TAHMINI_YATACAGI_GUN");
        builder.Property(p => p.Geldi).HasColumnName("GELDI");
        builder.Property(p => p.CikisDurumu).HasColumnName("CIKIS_DURUMU");
        // Some column names differ from their property names: HemsireId maps to HASTA_HEMSIRESI,
        // DosyaKilitli to DOSYA_KILITLE and HastaSoyadi to SOYADI. Search by column name when
        // matching this map against the database.
        builder.Property(p => p.HemsireId).HasColumnName("HASTA_HEMSIRESI");
        builder.Property(p => p.GrupTipi).HasColumnName("GRUP_TIPI");
        builder.Property(p => p.KurumKodu).HasColumnName("KURUM_KODU");
        builder.Property(p => p.DosyaKilitli).HasColumnName("DOSYA_KILITLE");
        builder.Property(p => p.DefterNo).HasColumnName("DEFTER_NO");
        builder.Property(p => p.Durum).HasColumnName("DURUM");
        builder.Property(p => p.SorumluDoktor).HasColumnName("SORUMLU_DOKTOR");
        builder.Property(p => p.CikisDurumuHazirlik).HasColumnName("CIKIS_DURUMU_HAZIRLIK");
        builder.Property(p => p.HastaAdi).HasColumnName("HASTA_ADI");
        builder.Property(p => p.HastaSoyadi).HasColumnName("SOYADI");
        builder.Property(p => p.UssTakipNo).HasColumnName("USS_TAKIPNO");

        builder.Property(p => p.OnkayitTuru).HasColumnName("ONKAYIT_TURU");
        builder.Property(p => p.Yas).HasColumnName("YAS");
        // PK_ONKAYIT and the index names below are the names EF Core gives these objects in the
        // model and in any migration it generates.
        builder.HasKey(p => p.Id).HasName("PK_ONKAYIT");
        builder.HasIndex(p => p.YatPol).HasDatabaseName("ONK_PROT");
        builder.HasIndex(p => p.CikisTarihi).HasDatabaseName("ONKAYIT_CIKIS_DT");
        builder.HasIndex(p => p.CikisTarihi).HasDatabaseName("ONKAYIT_CIKISTARIHI");
        builder.HasIndex(p => p.YprotokolNo).HasDatabaseName("ONKAYIT_IDX1");
        builder.HasIndex(p => p.KimlikNo).HasDatabaseName("ONKAYITKIMLIKX");
        builder.HasIndex(p => p.PolSerAlt).HasDatabaseName("ONKAYITPOLSERALTX");
        builder.HasIndex(p => p.PolSer).HasDatabaseName("ONKAYITPOLSERX");
        builder.HasIndex(p => p.KayitTarihi).HasDatabaseName("ONKAYIT_KAYITTARIHI");
        builder.ToTable("ONKAYIT");
    }
}

/*
 * Maps YuklenenHizmet to the table YUKLENEN_HIZMETLER for Entity Framework Core. Configure gives
 * every property an explicit column name, marks the required ones as non-null and sets maximum
 * lengths on three properties. It then declares the primary key and thirteen named indexes. The
 * fluent calls only record model settings on the builder, so their order inside Configure does not
 * change the result.
 */
using LanroNix.EntityFrameworkCore;
using LanroNix.EntityFrameworkCore.Extensions;

using Microsoft.EntityFrameworkCore;
using Microsoft.EntityFrameworkCore.Metadata.Builders;

namespace Lanronix.SivitCare.Ef.Entities.Maps;
internal class YuklenenHizmetMap : IEntityTypeConfiguration<YuklenenHizmet>
{
    public void Configure(EntityTypeBuilder<YuklenenHizmet> builder)
    {
        // Id maps to the column SIRA_NO, not ID, and names the YUKLENEN_SIRANO sequence through
        // the HasSequence extension.
        builder.Property(p => p.Id).HasColumnName("SIRA_NO").IsRequired().HasSequence("YUKLENEN_SIRANO");
        // YatPol, and KurumHasta below, are each limited to a single character.
        builder.Property(p => p.YatPol).HasColumnName("YAT_POL").HasMaxLength(1).IsRequired();
        builder.Property(p => p.ProtokolNo).HasColumnName("PROTOKOL_NO").IsRequired();
        builder.Property(p => p.IslemTarihi).HasColumnName("ISLEM_TARIHI").IsRequired();
        builder.Property(p => p.IslemYapan).HasColumnName("ISLEM_YAPAN");
        builder.Property(p => p.Adet).HasColumnName("ADET").IsRequired();
        builder.Property(p => p.GrupKodu).HasColumnName("GRUP_KODU");
        builder.Property(p => p.TetkikKodu).HasColumnName("TETKIK_KODU").IsRequired();
        builder.Property(p => p.Fiyat).HasColumnName("FIYAT").IsRequired();
        builder.Property(p => p.KurumHasta).HasColumnName("KURUM_HASTA").HasMaxLength(1).IsRequired();
        builder.Property(p => p.GelirKodu).HasColumnName("GELIR_KODU");
        builder.Property(p => p.DoktorKodu).HasColumnName("DOKTOR_KODU");
        builder.Property(p => p.Aktif).HasColumnName("AKTIF");
        builder.Property(p => p.LisGonderildi).HasColumnName("LIS_GONDERILDI");
        builder.Property(p => p.IndTutar).HasColumnName("IND_TUTAR");
        builder.Property(p => p.IDoktorKodu).HasColumnName("I_DOKTOR_KODU");
        builder.Property(p => p.DsPuan).HasColumnName("DS_PUAN");
        builder.Property(p => p.MuadilKodu).HasColumnName("MUADIL_KODU");
        builder.Property(p => p.EFaturaTutari).HasColumnName("E_FATURA_TUTARI");
        // Several property names differ from their columns; for example, OnkayitId is stored in
        // ONKAYIT_SIRANO. Renaming the property is harmless while HasColumnName stays the same,
        // but changing the string points the property at a different column.
        builder.Property(p => p.OnkayitId).HasColumnName("ONKAYIT_SIRANO");
        builder.Property(p => p.KdvOrani).HasColumnName("KDV_ORANI");
        builder.Property(p => p.HastaPayi).HasColumnName("HASTA_PAYI");
        // MedulaIslemId is capped at 15 characters, and it is also the column behind the
        // YUKLENEN_HIZMETLER_MIS index.
        builder.Property(p => p.MedulaIslemId).HasColumnName("MEDULA_ISLEM_SIRANO").HasMaxLength(15);
        builder.Property(p => p.MuadilId).HasColumnName("MUADIL_SIRANO");
        builder.Property(p => p.IstemNo).HasColumnName("ISTEM_NO");
        builder.Property(p => p.Yil).HasColumnName("YIL");
        builder.Property(p => p.OturumKodu).HasColumnName("OTURUM_KODU");

        builder.HasKey(p => p.Id).HasName("PK_YUKLENENHIZMETLER");
        // Composite index GRUP puts YatPol before ProtokolNo, so it serves lookups that filter on
        // YatPol, either alone or together with ProtokolNo.
        builder.HasIndex(p => new { p.YatPol, p.ProtokolNo }).HasDatabaseName("GRUP");
        builder.HasIndex(p => p.MuadilKodu).HasDatabaseName("IDX_YH_MUADILKODU");
        builder.HasIndex(p => p.IDoktorKodu).HasDatabaseName("INX_YUK_IDOKTORKODU");
        // This index leads with DoktorKodu and adds IslemTarihi, which covers queries on a doctor
        // together with a date range; DoktorKodu also has its own single-column index below.
        builder.HasIndex(p => new { p.DoktorKodu, p.IslemTarihi }).HasDatabaseName("INX_YUKLENEN_HIZMETLER_DI");
        builder.HasIndex(p => p.IstemNo).HasDatabaseName("NDX_YUKLENEN_ISTEMNO");
        builder.HasIndex(p => p.OnkayitId).HasDatabaseName("YUKHIZONKSIRA");
        builder.HasIndex(p => p.DoktorKodu).HasDatabaseName("YUKLENEN_HIZMETLER_IDX1");
        builder.HasIndex(p => p.TetkikKodu).HasDatabaseName("YUKLENEN_HIZMETLER_IDX2");
        builder.HasIndex(p => p.Aktif).HasDatabaseName("YUKLENEN_HIZMETLER_IDX3");
        builder.HasIndex(p => p.LisGonderildi).HasDatabaseName("YUKLENEN_HIZMETLER_LISGON");
        builder.HasIndex(p => p.MedulaIslemId).HasDatabaseName("YUKLENEN_HIZMETLER_MIS");
        builder.HasIndex(p => p.IslemTarihi).HasDatabaseName("YUKLENEN_TARIH");
        builder.HasIndex(p => p.GrupKodu).HasDatabaseName("YUKLENENGRUPKODUX");

        // The table name is set explicitly, so the class name YuklenenHizmet has no effect on
        // which table is used.
        builder.ToTable("YUKLENEN_HIZMETLER");
    }
}

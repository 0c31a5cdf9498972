/*
 * Maps the ServisStokFis entity onto the SERVIS_STOK_FIS table. Each property is bound to an
 * explicitly named column, and only Aciklama, GirisCikis and TuketenPersonelTc get length caps. Id
 * becomes the primary key, numbered from the SERVIS_STOK_FIS_SIRANO sequence, and no index or
 * relationship is declared.
 */
using LanroNix.EntityFrameworkCore.Extensions;
using Microsoft.EntityFrameworkCore;
using Microsoft.EntityFrameworkCore.Metadata.Builders;

namespace LanroNix.Inpatient.Ef.Entities.Maps;

internal class ServisStokFisMap : IEntityTypeConfiguration<ServisStokFis>
{
    public void Configure(EntityTypeBuilder<ServisStokFis> builder)
    {
        builder.Property(p => p.Aciklama).HasColumnName("ACIKLAMA").HasMaxLength(250);
        builder.Property(p => p.GirisCikis).HasColumnName("GIRIS_CIKIS").HasMaxLength(1);
        builder.Property(p => p.ImhaTuru).HasColumnName("IMHA_TURU");
        builder.Property(p => p.IslemTuru).HasColumnName("ISLEM_TURU");
        builder.Property(p => p.IslemYapan).HasColumnName("ISLEM_YAPAN");
        builder.Property(p => p.Krmdinsdate).HasColumnName("KRMDINSDATE");
        builder.Property(p => p.Krmdinsoturumid).HasColumnName("KRMDINSOTURUMID");
        builder.Property(p => p.Krmdlastupdate).HasColumnName("KRMDLASTUPDATE");
        builder.Property(p => p.Krmdlastupoturumid).HasColumnName("KRMDLASTUPOTURUMID");
        builder.Property(p => p.Krmdversiyon).HasColumnName("KRMDVERSIYON");
        // Properties that end in Id map to columns that end in SIRANO. For example, OnkayitId maps
        // to ONKAYIT_SIRANO and SurecBirimId maps to SUREC_BIRIM_SIRANO.
        builder.Property(p => p.OnkayitId).HasColumnName("ONKAYIT_SIRANO");
        builder.Property(p => p.OturumKodu).HasColumnName("OTURUM_KODU");
        builder.Property(p => p.Servis).HasColumnName("SERVIS");
        builder.Property(p => p.Id).HasColumnName("SIRA_NO").IsRequired().HasSequence("SERVIS_STOK_FIS_SIRANO");
        builder.Property(p => p.StokKodu).HasColumnName("STOK_KODU");
        builder.Property(p => p.SurecBirimId).HasColumnName("SUREC_BIRIM_SIRANO");
        builder.Property(p => p.Tarih).HasColumnName("TARIH");
        // This column is capped at 11 characters. Properties without HasMaxLength, such as
        // StokKodu or Aciklama's neighbours, get no length set in this map.
        builder.Property(p => p.TuketenPersonelTc).HasColumnName("TUKETEN_PERSONEL_TC").HasMaxLength(11);

        builder.HasKey(p => p.Id).HasName("PK_SERVIS_STOK_FIS");
        builder.ToTable("SERVIS_STOK_FIS");
    }
}

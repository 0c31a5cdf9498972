/*
 * Maps the ServisStok entity onto the SERVIS_STOK table. When EF Core builds the model it calls
 * Configure, which names each column, caps a few string lengths, makes Id the primary key fed from
 * the SERVISSTOK_SIRANO sequence, and declares three indexes. The fluent calls only add to one
 * builder, so their order inside Configure does not change the resulting model.
 */
using LanroNix.EntityFrameworkCore.Extensions;
using Microsoft.EntityFrameworkCore;
using Microsoft.EntityFrameworkCore.Metadata.Builders;

namespace LanroNix.Inpatient.Ef.Entities.Maps;

internal class ServisStokMap : IEntityTypeConfiguration<ServisStok>
{
    public void Configure(EntityTypeBuilder<ServisStok> builder)
    {
        // Column names are given as string literals, so renaming a property keeps its column,
        // while editing a string here points the property at a different column.
        builder.Property(p => p.AltStokAdi).HasColumnName("ALT_STOK_ADI").HasMaxLength(30);
        builder.Property(p => p.AyniyatEczane).HasColumnName("AYNIYAT_ECZANE");
        builder.Property(p => p.BinaNo).HasColumnName("BINA_NO");
        builder.Property(p => p.Cozumid).HasColumnName("COZUMID");
        builder.Property(p => p.EskiId).HasColumnName("ESKI_SIRANO");
        builder.Property(p => p.Goster).HasColumnName("GOSTER");
        builder.Property(p => p.KatId).HasColumnName("KAT_ID");
        builder.Property(p => p.Krmdinsdate).HasColumnName("KRMDINSDATE");
        builder.Property(p => p.Krmdinsoturumid).HasColumnName("KRMDINSOTURUMID");
        builder.Property(p => p.Krmdlastupdate).HasColumnName("KRMDLASTUPDATE");
        builder.Property(p => p.Krmdlastupoturumid).HasColumnName("KRMDLASTUPOTURUMID");
        builder.Property(p => p.MkysBirimId).HasColumnName("MKYS_BIRIM_ID");
        builder.Property(p => p.NakilleriOnaysizAktar).HasColumnName("NAKILLERI_ONAYSIZ_AKTAR").HasMaxLength(1);
        builder.Property(p => p.OzelServis).HasColumnName("OZEL_SERVIS").HasMaxLength(1);
        builder.Property(p => p.SabitKurumId).HasColumnName("SABIT_KURUM_ID");
        // Servis, OzelServis and NakilleriOnaysizAktar are each capped at one character. That
        // length goes into the model and any schema generated from it.
        builder.Property(p => p.Servis).HasColumnName("SERVIS").HasMaxLength(1);
        builder.Property(p => p.Id).HasColumnName("SIRA_NO").IsRequired().HasSequence("SERVISSTOK_SIRANO");
        builder.Property(p => p.SorumluDoktor).HasColumnName("SORUMLU_DOKTOR");
        builder.Property(p => p.SorumluHemsire).HasColumnName("SORUMLU_HEMSIRE");
        builder.Property(p => p.StokAdi).HasColumnName("STOK_ADI");
        builder.Property(p => p.StokTuru).HasColumnName("STOK_TURU");
        builder.Property(p => p.TuketimTuru).HasColumnName("TUKETIM_TURU");
        builder.HasKey(p => p.Id).HasName("PK_SERVISSTOK");
        builder.HasIndex(p => p.SabitKurumId).HasName("INX_SERVIS_STOK_SKI");
        // Both unique indexes let the database reject a second row with an existing Cozumid or
        // EskiId value. The SabitKurumId index above is not unique, so repeated values are allowed
        // there.
        builder.HasIndex(p => p.Cozumid).HasName("UNQ_SERVIS_STOKCZMID").IsUnique();
        builder.HasIndex(p => p.EskiId).HasName("UNQ_SERVISSTOKESKISIRANO").IsUnique();
        builder.ToTable("SERVIS_STOK");
    }
}

/*
 * Maps the ServisAlt entity onto the SERVIS_ALT table for EF Core. Each property gets an explicit
 * upper-case column name and the text columns get length caps. Id becomes the primary key,
 * numbered from a named sequence, and two columns are indexed.
 */
using LanroNix.EntityFrameworkCore.Extensions;
using LanroNix.Inpatient.Ef.Entities.Enums;
using Microsoft.EntityFrameworkCore;
using Microsoft.EntityFrameworkCore.Metadata.Builders;

namespace LanroNix.Inpatient.Ef.Entities.Maps;

internal class ServisAltMap : IEntityTypeConfiguration<ServisAlt>
{
    public void Configure(EntityTypeBuilder<ServisAlt> builder)
    {
        // Id is stored in SIRA_NO and tied to the SERVISALT_SIRANO sequence through the imported
        // HasSequence extension.
        builder.Property(p => p.Id).HasColumnName("SIRA_NO").IsRequired().HasSequence("SERVISALT_SIRANO");

        builder.Property(p => p.Goster).HasColumnName("GOSTER");
        builder.Property(p => p.SabitKurumId).HasColumnName("SABIT_KURUM_ID");
        builder.Property(p => p.Servis).HasColumnName("SERVIS").HasMaxLength(1);
        builder.Property(p => p.ServisAdi).HasColumnName("SERVIS_ADI").HasMaxLength(100);
        builder.Property(p => p.ServisSira).HasColumnName("SERVIS_SIRA");
        builder.Property(p => p.YogunBakimTipi).HasColumnName("YOGUN_BAKIM_TIPI");
        builder.Property(p => p.StokIadeRezerveKurtar).HasColumnName("STOK_IADE_REZERVE_KURTAR").HasMaxLength(1);
        // This column is capped at 30 characters here, while the Servis map caps its same-named
        // column at 1.
        builder.Property(p => p.EhuOnayiVerebilir).HasColumnName("EHU_ONAYI_VEREBILIR").HasMaxLength(30);

        builder.HasKey(p => p.Id).HasName("PK_SERVISALT");
        builder.HasIndex(p => p.SabitKurumId).HasName("INX_SERVIS_ALT_SKI");
        builder.HasIndex(p => p.ServisSira).HasName("SERALT_SERSIRA");
        builder.ToTable("SERVIS_ALT");
    }
}

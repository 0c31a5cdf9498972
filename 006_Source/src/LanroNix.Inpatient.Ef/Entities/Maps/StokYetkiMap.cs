/*
 * Maps StokYetki onto STOK_YETKI, making Id the primary key PK_STOKYETKI, drawn from
 * STOKYETKI_SIRANO. It also declares two unique indexes, which stop EskiId values and Kullanici
 * and AltStokNo pairs from repeating.
 */
using LanroNix.EntityFrameworkCore.Extensions;
using Microsoft.EntityFrameworkCore;
using Microsoft.EntityFrameworkCore.Metadata.Builders;

namespace LanroNix.Inpatient.Ef.Entities.Maps;

internal class StokYetkiMap : IEntityTypeConfiguration<StokYetki>
{
    public void Configure(EntityTypeBuilder<StokYetki> builder)
    {
        builder.Property(p => p.AltStokNo).HasColumnName("ALT_STOK_NO");
        builder.Property(p => p.EskiId).HasColumnName("ESKI_SIRANO");
        builder.Property(p => p.Krmdinsdate).HasColumnName("KRMDINSDATE");
        builder.Property(p => p.Krmdinsoturumid).HasColumnName("KRMDINSOTURUMID");
        builder.Property(p => p.Krmdlastupdate).HasColumnName("KRMDLASTUPDATE");
        builder.Property(p => p.Krmdlastupoturumid).HasColumnName("KRMDLASTUPOTURUMID");
        builder.Property(p => p.Kullanici).HasColumnName("KULLANICI");
        builder.Property(p => p.SabitKurumId).HasColumnName("SABIT_KURUM_ID");
        builder.Property(p => p.Id).HasColumnName("SIRA_NO").IsRequired().HasSequence("STOKYETKI_SIRANO");
        builder.Property(p => p.StokNo).HasColumnName("STOK_NO");
        builder.HasKey(p => p.Id).HasName("PK_STOKYETKI");
        builder.HasIndex(p => p.EskiId).HasName("UNQ_STOKYETKIESKISIRANO").IsUnique();
        // The uniqueness applies to the pair: user 7 may hold AltStokNo 3 and 4, and user 8 may
        // also hold 3, but a second row for user 7 with 3 is rejected. StokNo plays no part in
        // this rule.
        builder.HasIndex(p => new { p.Kullanici, p.AltStokNo }).HasName("UNQ_STOKYETKIKULALTSTK").IsUnique();
        builder.ToTable("STOK_YETKI");
    }
}

/*
 * Maps SkrsSabit onto SKRSSABITLER with a composite primary key of Id and Kodu, plus non-unique
 * indexes on Aktif and AlanAdi. Unlike its neighbouring maps, no sequence is attached, so key
 * values must be supplied when rows are added.
 */
using LanroNix.EntityFrameworkCore.Extensions;
using Microsoft.EntityFrameworkCore;
using Microsoft.EntityFrameworkCore.Metadata.Builders;

namespace LanroNix.Inpatient.Ef.Entities.Maps;

internal class SkrsSabitMap : IEntityTypeConfiguration<SkrsSabit>
{
    public void Configure(EntityTypeBuilder<SkrsSabit> builder)
    {
        builder.Property(p => p.Id).HasColumnName("SBRS_SISTEM_NO").IsRequired();
        builder.Property(p => p.Aktif).HasColumnName("AKTIF").IsRequired();
        builder.Property(p => p.AlanAdi).HasColumnName("ALAN_ADI").HasMaxLength(500).IsRequired();
        builder.Property(p => p.GosterimSirasi).HasColumnName("GOSTERIM_SIRASI");
        builder.Property(p => p.KodTipiAdi).HasColumnName("KOD_TIPI_ADI").HasMaxLength(250);
        builder.Property(p => p.Kodu).HasColumnName("KODU").IsRequired();
        // Id alone is not unique: rows (5, 1) and (5, 2) can coexist, but a second (5, 1) is
        // rejected. A Find call needs both values, in Id, Kodu order.
        builder.HasKey(p => new { p.Id, p.Kodu }).HasName("PK_SKRSSABITLER");
        builder.HasIndex(p => p.Aktif).HasName("SKRSSABITLER_AKTIF");
        builder.HasIndex(p => p.AlanAdi).HasName("SKRSSABITLER_ALANADI");
        builder.ToTable("SKRSSABITLER");
    }
}

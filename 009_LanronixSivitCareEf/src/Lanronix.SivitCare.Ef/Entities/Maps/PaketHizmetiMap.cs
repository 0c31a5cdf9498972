/*
 * Maps PaketHizmeti onto PAKET_HIZMETI, keyed by SIRA_NO from the PAKET_HIZMETI_SIRANO sequence
 * under the constraint name PK_PAKETHIZMETI. The other columns are mapped by name, and SECILI and
 * FIYAT_ATMA are capped at one character.
 */
using LanroNix.EntityFrameworkCore.Extensions;
using Microsoft.EntityFrameworkCore;
using Microsoft.EntityFrameworkCore.Metadata.Builders;

namespace Lanronix.SivitCare.Ef.Entities.Maps;

/// <summary>
/// <see cref="PaketHizmeti"/> entitesinin tablo tanımlamalarının yapıldığı class
/// </summary>
internal class PaketHizmetiMap : IEntityTypeConfiguration<PaketHizmeti>
{
    /// <inheritdoc cref="IEntityTypeConfiguration{PaketHizmeti}.Configure" />
    public void Configure(EntityTypeBuilder<PaketHizmeti> builder)
    {
        builder.Property(p => p.Id).HasColumnName("SIRA_NO").IsRequired().HasSequence("PAKET_HIZMETI_SIRANO");
        builder.Property(p => p.TetkikSira).HasColumnName("TETKIK_SIRA");
        // PaketKodu is a plain column here. No relationship to PAKET_GRUBU or any other table is
        // configured in this map, so any join on it has to be written in the query.
        builder.Property(p => p.PaketKodu).HasColumnName("PAKET_KODU");
        builder.Property(p => p.Secili).HasColumnName("SECILI").HasMaxLength(1);
        builder.Property(p => p.Adet).HasColumnName("ADET");
        builder.Property(p => p.Siralama).HasColumnName("SIRALAMA");
        builder.Property(p => p.FiyatAtma).HasColumnName("FIYAT_ATMA").HasMaxLength(1);
        builder.Property(p => p.Turu).HasColumnName("TURU");

        builder.HasKey(p => p.Id).HasName("PK_PAKETHIZMETI");
        builder.ToTable("PAKET_HIZMETI");
    }
}

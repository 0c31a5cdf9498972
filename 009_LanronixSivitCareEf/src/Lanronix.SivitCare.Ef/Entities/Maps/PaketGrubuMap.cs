/*
 * Maps PaketGrubu onto the PAKET_GRUBU table. SIRA_NO is the required key, tied to the
 * PAKET_GRUBU_SIRANO sequence and named PK_PAKETGRUBU. The two text columns are capped in length.
 */
using LanroNix.EntityFrameworkCore.Extensions;
using Microsoft.EntityFrameworkCore;
using Microsoft.EntityFrameworkCore.Metadata.Builders;

namespace Lanronix.SivitCare.Ef.Entities.Maps;

/// <summary>
/// <see cref="PaketGrubu"/> entitesinin tablo tanımlamalarının yapıldığı class
/// </summary>
internal class PaketGrubuMap : IEntityTypeConfiguration<PaketGrubu>
{
    /// <inheritdoc cref="IEntityTypeConfiguration{PaketGrubu}.Configure" />
    public void Configure(EntityTypeBuilder<PaketGrubu> builder)
    {
        builder.Property(p => p.Id).HasColumnName("SIRA_NO").IsRequired().HasSequence("PAKET_GRUBU_SIRANO");
        // PAKET_ISMI and GOSTER each accept at most 40 characters.
        builder.Property(p => p.PaketIsmi).HasColumnName("PAKET_ISMI").HasMaxLength(40);
        builder.Property(p => p.Goster).HasColumnName("GOSTER").HasMaxLength(40);

        builder.HasKey(p => p.Id).HasName("PK_PAKETGRUBU");
        builder.ToTable("PAKET_GRUBU");
    }
}

/*
 * Maps PersonelResimleri onto PDK_PERSONEL_RESIMLERI, keyed by SIRA_NO from the
 * PDK_PERSONEL_RESIMLERI_SIRANO sequence under the constraint name PK_PDKPERSONELRESIMLERI.
 */
using LanroNix.EntityFrameworkCore.Extensions;
using Microsoft.EntityFrameworkCore;
using Microsoft.EntityFrameworkCore.Metadata.Builders;

namespace Lanronix.SivitCare.Ef.Entities.Maps;

/// <summary>
/// <see cref="PersonelResimleri"/> entitesinin tablo tanımlamalarının yapıldığı class
/// </summary>
public class PersonelResimleriMap : IEntityTypeConfiguration<PersonelResimleri>
{
    /// <inheritdoc cref="IEntityTypeConfiguration{PersonelResimleri}.Configure" />
    public void Configure(EntityTypeBuilder<PersonelResimleri> builder)
    {
        builder.Property(p => p.Id).HasColumnName("SIRA_NO").IsRequired().HasSequence("PDK_PERSONEL_RESIMLERI_SIRANO");
        // TC_KIMLIK_NO has the same 11-character cap as in PersonelMap, but no relationship
        // between the two tables is declared here.
        builder.Property(p => p.TcKimlikNo).HasColumnName("TC_KIMLIK_NO").HasMaxLength(11);
        builder.Property(p => p.Resim).HasColumnName("RESIM");

        builder.HasKey(p => p.Id).HasName("PK_PDKPERSONELRESIMLERI");
        builder.ToTable("PDK_PERSONEL_RESIMLERI");
    }
}

/*
 * Maps IlacBesinEtkilesim to ILAC_BESIN_ETKILESIM. The food, interaction text and drug columns are
 * all required and length-limited, and SIRA_NO is the sequence-backed key.
 */
using LanroNix.EntityFrameworkCore.Extensions;
using Microsoft.EntityFrameworkCore;
using Microsoft.EntityFrameworkCore.Metadata.Builders;

namespace LanroNix.Inpatient.Ef.Entities.Maps
{
    internal class IlacBesinEtkilesimMap : IEntityTypeConfiguration<IlacBesinEtkilesim>
    {
        public void Configure(EntityTypeBuilder<IlacBesinEtkilesim> builder)
        {
              // Each of these three columns is non-nullable; BESIN holds up to 255 characters,
              // ETKILESIM up to 500 and ILAC up to 50.
              builder.Property(p => p.Besin)
                .HasColumnName("BESIN")
                .HasMaxLength(255)
                .IsRequired();

            builder.Property(p => p.Etkilesim)
                .HasColumnName("ETKILESIM")
                .HasMaxLength(500)
                .IsRequired();

            builder.Property(p => p.Ilac)
                .HasColumnName("ILAC")
                .HasMaxLength(50)
                .IsRequired();

            builder.Property(p => p.Id)
                .HasColumnName("SIRA_NO")
                .IsRequired()
                .HasSequence("ILAC_BESIN_ETKILESIM_SIRANO");

            // Only the primary key is named in this map; unlike the allergy maps, no index is
            // declared on the drug or food columns.
            builder.HasKey(p => p.Id).HasName("PK_ILAC_BESIN_ETKILESIM");

            builder.ToTable("ILAC_BESIN_ETKILESIM");
        }
    }
}

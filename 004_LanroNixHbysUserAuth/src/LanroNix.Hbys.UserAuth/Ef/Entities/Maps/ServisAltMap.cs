/*
 * Maps ServisAlt onto the SERVIS_ALT table, keyed by SIRA_NO and indexed separately on each of its
 * three reference columns.
 */
using LanroNix.EntityFrameworkCore.Extensions;

using Microsoft.EntityFrameworkCore;
using Microsoft.EntityFrameworkCore.Metadata.Builders;

namespace LanroNix.Hbys.UserAuth.Ef.Entities.Maps
{
    /// <summary>
    /// Represents a mapping configuration for the "ServisAlt" entity.
    /// </summary>
    internal class ServisAltMap : IEntityTypeConfiguration<ServisAlt>
    {
        /// <summary>
        /// Configures the mapping for the "ServisAlt" entity.
        /// </summary>
        public void Configure(EntityTypeBuilder<ServisAlt> builder)
        {
            // The key column is passed to the HasSequence extension with the sequence name
            // SERVISALT_SIRANO.
            builder.Property(p => p.Id).HasColumnName("SIRA_NO").IsRequired().HasSequence<int>("SERVISALT_SIRANO");
            builder.Property(p => p.ServisId).HasColumnName("SERVIS_SIRA");
            builder.Property(p => p.SorumluDoktorId).HasColumnName("SORUMLU_DOKTOR");
            builder.Property(p => p.SabitKurumId).HasColumnName("SABIT_KURUM_ID");
            // SERVIS_ADI allows up to 100 characters, while ServisMap limits the Servis name
            // column BOLUMU to 30.
            builder.Property(p => p.Ad).HasColumnName("SERVIS_ADI").HasMaxLength(100);

            builder.HasKey(p => p.Id);
            // These are three single-column indexes, so a query filtering on two of these columns
            // together gets no composite index.
            builder.HasIndex(p => p.SabitKurumId);
            builder.HasIndex(p => p.SorumluDoktorId);
            builder.HasIndex(p => p.ServisId);

            builder.ToTable("SERVIS_ALT");
        }
    }
}

using LanroNix.EntityFrameworkCore.Extensions;

using Microsoft.EntityFrameworkCore;
using Microsoft.EntityFrameworkCore.Metadata.Builders;

namespace LanroNix.Hbys.UserAuth.Ef.Entities.Maps
{
    /// <summary>
    /// Represents a mapping configuration for the "Servis" entity.
    /// </summary>
    internal class ServisMap : IEntityTypeConfiguration<Servis>
    {
        /// <summary>
        /// Configures the mapping for the "Servis" entity.
        /// </summary>
        public void Configure(EntityTypeBuilder<Servis> builder)
        {
            // The key is drawn from SERVIS_SIRANO, which is declared in UserAuthContext.
            builder.Property(p => p.Id).HasColumnName("SIRANO").IsRequired().HasSequence<int>("SERVIS_SIRANO");
            // Capped at 30 characters, shorter than the 100 allowed for sub-service names.
            builder.Property(p => p.Ad).HasColumnName("BOLUMU").HasMaxLength(30);
            builder.Property(p => p.SkrsKlinikKodu).HasColumnName("SKRS_KLINIK_KODU");

            builder.HasKey(p => p.Id);
            builder.HasIndex(p => p.SkrsKlinikKodu);

            builder.ToTable("SERVIS");
        }
    }
}

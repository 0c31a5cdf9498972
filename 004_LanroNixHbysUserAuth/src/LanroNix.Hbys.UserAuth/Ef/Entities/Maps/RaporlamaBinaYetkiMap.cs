
using Microsoft.EntityFrameworkCore;
using Microsoft.EntityFrameworkCore.Metadata.Builders;

namespace LanroNix.Hbys.UserAuth.Ef.Entities.Maps
{
    /// <summary>
    /// Represents a mapping configuration for the "RaporlamaBinaYetki" entity.
    /// </summary>
    internal class RaporlamaBinaYetkiMap : IEntityTypeConfiguration<RaporlamaBinaYetki>
    {
        /// <summary>
        /// Configures the mapping for the "RaporlamaBinaYetki" entity.
        /// </summary>
        /// <param name="builder">The entity type builder.</param>
        public void Configure(EntityTypeBuilder<RaporlamaBinaYetki> builder)
        {
            builder.Property(p => p.BinaNo).HasColumnName("BINA_NO").IsRequired();
            builder.Property(p => p.KullaniciKodu).HasColumnName("KULLANICI_KODU").IsRequired();

            // Composite key: one row per code–building pair. Lookups filter KullaniciKodu by the
            // membership list, so group codes also grant buildings.
            builder.HasKey(p => new { p.KullaniciKodu, p.BinaNo });

            builder.ToTable("RAPORLAMA_BINA_YETKI");
        }
    }
}


using Microsoft.EntityFrameworkCore;
using Microsoft.EntityFrameworkCore.Metadata.Builders;

namespace LanroNix.Hbys.UserAuth.Ef.Entities.Maps
{
    /// <summary>
    /// Represents a mapping configuration for the "KullaniciUyelik" entity.
    /// </summary>
    internal class KullaniciUyelikMap : IEntityTypeConfiguration<KullaniciUyelik>
    {
        /// <summary>
        /// Configures the mapping for the "KullaniciUyelik" entity.
        /// </summary>
        /// <param name="builder">The entity type builder.</param>
        public void Configure(EntityTypeBuilder<KullaniciUyelik> builder)
        {
            builder.Property(p => p.GrupKodu).HasColumnName("GRUP_KODU").IsRequired();
            builder.Property(p => p.KullaniciKodu).HasColumnName("KULLANICI_KODU").IsRequired();

            // Composite key, so a user–group pair can be stored once, while a user may belong to
            // many groups.
            builder.HasKey(p => new { p.KullaniciKodu, p.GrupKodu });

            builder.ToTable("KULLANICI_UYELIK");
        }
    }
}

/*
 * Maps ServisYetki onto the SERVIS_YETKI table, keyed by SIRA_NO, so that a KULLANICI value pairs
 * with a given SERVIS_ALT value at most once.
 */
using LanroNix.EntityFrameworkCore.Extensions;

using Microsoft.EntityFrameworkCore;
using Microsoft.EntityFrameworkCore.Metadata.Builders;

namespace LanroNix.Hbys.UserAuth.Ef.Entities.Maps
{
    /// <summary>
    /// Represents a mapping configuration for the "ServisYetki" entity.
    /// </summary>
    internal class ServisYetkiMap : IEntityTypeConfiguration<ServisYetki>
    {
        /// <summary>
        /// Configures the mapping for the "ServisYetki" entity.
        /// </summary>
        public void Configure(EntityTypeBuilder<ServisYetki> builder)
        {
            builder.Property(p => p.Id).HasColumnName("SIRA_NO").IsRequired().HasSequence<int>("SERVIS_YETKI_SIRANO");
            builder.Property(p => p.KullaniciId).HasColumnName("KULLANICI");
            builder.Property(p => p.Servis).HasColumnName("SERVIS").HasMaxLength(1);
            builder.Property(p => p.ServisAltId).HasColumnName("SERVIS_ALT");
            builder.Property(p => p.ServisId).HasColumnName("SERVIS_SIRA");

            builder.HasKey(p => p.Id);
            // The anonymous-type names Kullanici and ServisAlt do not name the columns. The index
            // covers KULLANICI and SERVIS_ALT, and IsUnique makes a second row with the same pair
            // fail on insert.
            builder.HasIndex(p => new { Kullanici = p.KullaniciId, ServisAlt = p.ServisAltId }).IsUnique();

            builder.ToTable("SERVIS_YETKI");
        }
    }
}

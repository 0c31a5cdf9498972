/*
 * Maps WebSayfaYetki onto WEB_SAYFALAR_YETKI, where each row links a KULLANICI_SIRANO value to an
 * ACL_SIRANO value under its own SIRA_NO key.
 */
using LanroNix.EntityFrameworkCore.Extensions;

using Microsoft.EntityFrameworkCore;
using Microsoft.EntityFrameworkCore.Metadata.Builders;

namespace LanroNix.Hbys.UserAuth.Ef.Entities.Maps
{
    /// <summary>
    /// Represents a mapping configuration for the "WebSayfaYetki" entity.
    /// </summary>
    internal class WebSayfaYetkiMap : IEntityTypeConfiguration<WebSayfaYetki>
    {
        /// <summary>
        /// Configures the mapping for the "WebSayfaYetki" entity.
        /// </summary>
        public void Configure(EntityTypeBuilder<WebSayfaYetki> builder)
        {
            builder.Property(p => p.Id).HasColumnName("SIRA_NO").IsRequired().HasSequence<int>("WEB_SAYFALAR_YETKI_SIRANO");
            builder.Property(p => p.AclId).HasColumnName("ACL_SIRANO").IsRequired();
            builder.Property(p => p.KullaniciId).HasColumnName("KULLANICI_SIRANO").IsRequired();
            builder.Property(p => p.Sira).HasColumnName("SIRA");

            // SIRA_NO is the only key and no unique index is declared. This configuration
            // therefore does not stop the same KULLANICI_SIRANO and ACL_SIRANO pair from appearing
            // in several rows.
            builder.HasKey(p => p.Id);

            builder.ToTable("WEB_SAYFALAR_YETKI");
        }
    }
}

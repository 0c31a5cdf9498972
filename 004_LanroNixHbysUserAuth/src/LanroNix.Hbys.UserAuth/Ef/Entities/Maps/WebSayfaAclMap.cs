using LanroNix.EntityFrameworkCore.Extensions;

using Microsoft.EntityFrameworkCore;
using Microsoft.EntityFrameworkCore.Metadata.Builders;

namespace LanroNix.Hbys.UserAuth.Ef.Entities.Maps
{
    /// <summary>
    /// Represents a mapping configuration for the "WebSayfaAcl" entity.
    /// </summary>
    internal class WebSayfaAclMap : IEntityTypeConfiguration<WebSayfaAcl>
    {
        /// <summary>
        /// Configures the mapping for the "WebSayfaAcl" entity.
        /// </summary>
        public void Configure(EntityTypeBuilder<WebSayfaAcl> builder)
        {
            // The key is drawn from WEB_SAYFALAR_ACL_SIRANO, declared in UserAuthContext. ACL
            // names are capped at 100 characters.
            builder.Property(p => p.Id).HasColumnName("SIRA_NO").IsRequired().HasSequence<int>("WEB_SAYFALAR_ACL_SIRANO");
            builder.Property(p => p.AclName).HasColumnName("ACL_NAME").HasMaxLength(100);

            builder.HasKey(p => p.Id);

            builder.ToTable("WEB_SAYFALAR_ACL");
        }
    }
}

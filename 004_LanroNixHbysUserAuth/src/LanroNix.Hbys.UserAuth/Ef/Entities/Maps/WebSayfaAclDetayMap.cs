/*
 * Maps WebSayfaAclDetay onto WEB_SAYFALAR_ACL_DETAY, whose columns correspond by name to
 * AccessControlListDto's AclId, Desen and Sira members.
 */
using LanroNix.EntityFrameworkCore.Extensions;

using Microsoft.EntityFrameworkCore;
using Microsoft.EntityFrameworkCore.Metadata.Builders;

namespace LanroNix.Hbys.UserAuth.Ef.Entities.Maps
{
    /// <summary>
    /// Represents a mapping configuration for the "WebSayfaAclDetay" entity.
    /// </summary>
    internal class WebSayfaAclDetayMap : IEntityTypeConfiguration<WebSayfaAclDetay>
    {
        /// <summary>
        /// Configures the mapping for the "WebSayfaAclDetay" entity.
        /// </summary>
        public void Configure(EntityTypeBuilder<WebSayfaAclDetay> builder)
        {
            builder.Property(p => p.Id).HasColumnName("SIRA_NO").IsRequired().HasSequence<int>("WEB_SAYFALAR_ACL_DETAY_SIRANO");
            builder.Property(p => p.AclId).HasColumnName("ACL_SIRANO");
            builder.Property(p => p.Desen).HasColumnName("DESEN").HasMaxLength(250);
            // ERISIM_TURU is the only non-key column marked required. DESEN is capped at 250
            // characters, and SIRA has no constraint set here.
            builder.Property(p => p.ErisimTuru).HasColumnName("ERISIM_TURU").IsRequired();
            builder.Property(p => p.Sira).HasColumnName("SIRA");

            // Only SIRA_NO is keyed; ACL_SIRANO gets no index in this configuration.
            builder.HasKey(p => p.Id);

            builder.ToTable("WEB_SAYFALAR_ACL_DETAY");
        }
    }
}

/*
 * Maps WebSayfaAcl onto WEB_SAYFALAR_ACL. Id is the key from WEB_SAYFALAR_ACL_SIRANO, and AclName
 * becomes ACL_NAME, up to 100 characters.
 */
using LanroNix.EntityFrameworkCore.Extensions;
using Microsoft.EntityFrameworkCore;
using Microsoft.EntityFrameworkCore.Metadata.Builders;

#nullable disable

namespace LanroNix.Hbys.UserAuth.Ef.Entities.Maps;

internal class WebSayfaAclMap : IEntityTypeConfiguration<WebSayfaAcl>
{
    public void Configure(EntityTypeBuilder<WebSayfaAcl> builder)
    {
        builder.HasKey(p => p.Id);

        // Unique index: the database refuses a second row whose AclName is already present.
        builder.HasIndex(p => p.AclName).IsUnique();
        builder.Property(p => p.Id).HasColumnName("ID").IsRequired().HasSequence("WEB_SAYFALAR_ACL_SIRANO");
        builder.Property(p => p.AclName).HasColumnName("ACL_NAME").HasMaxLength(100);
        builder.ToTable("WEB_SAYFALAR_ACL");
    }
}

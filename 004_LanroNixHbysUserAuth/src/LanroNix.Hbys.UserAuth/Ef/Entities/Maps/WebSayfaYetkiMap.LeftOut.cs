/*
 * Maps WebSayfaYetki onto WEB_SAYFALAR_YETKI, with Id as the key from WEB_SAYFALAR_YETKI_SIRANO
 * and explicit AclId and KullaniciId columns.
 */
using LanroNix.EntityFrameworkCore.Extensions;
using Microsoft.EntityFrameworkCore;
using Microsoft.EntityFrameworkCore.Metadata.Builders;

#nullable disable

namespace LanroNix.Hbys.UserAuth.Ef.Entities.Maps;

internal class WebSayfaYetkiMap : IEntityTypeConfiguration<WebSayfaYetki>
{
    public void Configure(EntityTypeBuilder<WebSayfaYetki> builder)
    {
        builder.HasKey(p => p.Id);

        builder.Property(p => p.Id).HasColumnName("ID").IsRequired().HasSequence("WEB_SAYFALAR_YETKI_SIRANO");
        // Sira is not configured in this map, so it keeps its conventional column name, Sira.
        builder.Property(p => p.AclId).HasColumnName("ACL_ID");
        builder.Property(p => p.KullaniciId).HasColumnName("KULLANICI_ID");
        builder.ToTable("WEB_SAYFALAR_YETKI");
    }
}

/*
 * Maps the WebSayfaAclDetay entity to table WEB_SAYFALAR_ACL_DETAY for Entity Framework Core. Each
 * property gets an upper-case column name, Id is the key, and Desen is capped at 1000 characters.
 */
using LanroNix.EntityFrameworkCore.Extensions;
using Microsoft.EntityFrameworkCore;
using Microsoft.EntityFrameworkCore.Metadata.Builders;

#nullable disable

namespace LanroNix.Hbys.UserAuth.Ef.Entities.Maps;

internal class WebSayfaAclDetayMap : IEntityTypeConfiguration<WebSayfaAclDetay>
{
    public void Configure(EntityTypeBuilder<WebSayfaAclDetay> builder)
    {
        builder.HasKey(p => p.Id);

        // HasSequence comes from the LanroNix.EntityFrameworkCore.Extensions namespace imported
        // above, not from EF Core itself. The sequence it is given is the table name with a PK_
        // prefix.
        builder.Property(p => p.Id).HasColumnName("ID").IsRequired().HasSequence("PK_WEB_SAYFALAR_ACL_DETAY");
        builder.Property(p => p.AclId).HasColumnName("ACL_ID");
        builder.Property(p => p.Desen).HasColumnName("DESEN").HasMaxLength(1000);
        builder.Property(p => p.ErisimTuru).HasColumnName("ERISIM_TURU");
        builder.Property(p => p.Sira).HasColumnName("SIRA");
        builder.ToTable("WEB_SAYFALAR_ACL_DETAY");
    }
}

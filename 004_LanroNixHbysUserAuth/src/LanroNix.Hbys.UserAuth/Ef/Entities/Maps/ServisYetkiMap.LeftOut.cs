/*
 * Maps ServisYetki onto SERVIS_YETKI, with the columns SERVIS_ID, SERVISALT_ID, KULLANICI_ID and a
 * one-character SERVIS. Id is the key, drawn from SERVIS_YETKI_SIRANO.
 */
using LanroNix.EntityFrameworkCore.Extensions;
using Microsoft.EntityFrameworkCore;
using Microsoft.EntityFrameworkCore.Metadata.Builders;

#nullable disable

namespace LanroNix.Hbys.UserAuth.Ef.Entities.Maps;

internal class ServisYetkiMap : IEntityTypeConfiguration<ServisYetki>
{
    public void Configure(EntityTypeBuilder<ServisYetki> builder)
    {
        builder.HasKey(p => p.Id);

        // IsRequired is not called here, but EF Core treats a non-nullable int key as required
        // anyway.
        builder.Property(p => p.Id).HasColumnName("ID").HasSequence("SERVIS_YETKI_SIRANO");
        builder.Property(p => p.ServisId).HasColumnName("SERVIS_ID");
        builder.Property(p => p.ServisAltId).HasColumnName("SERVISALT_ID");
        builder.Property(p => p.KullaniciId).HasColumnName("KULLANICI_ID");
        builder.Property(p => p.Servis).HasColumnName("SERVIS").HasMaxLength(1);
        builder.ToTable("SERVIS_YETKI");
    }
}

/*
 * Maps ServisYetki onto SERVIS_YETKI, naming each column and making Id the primary key
 * PK_SERVISYETKI, fed from the SERVIS_YETKI_SIRANO sequence. No index is declared, so this mapping
 * lets Kullanici, ServisAlt and ServisSira repeat across rows.
 */
using LanroNix.EntityFrameworkCore.Extensions;
using Microsoft.EntityFrameworkCore;
using Microsoft.EntityFrameworkCore.Metadata.Builders;

namespace LanroNix.Inpatient.Ef.Entities.Maps;

internal class ServisYetkiMap : IEntityTypeConfiguration<ServisYetki>
{
    public void Configure(EntityTypeBuilder<ServisYetki> builder)
    {
        builder.Property(p => p.Id).HasColumnName("SIRA_NO").IsRequired().HasSequence("SERVIS_YETKI_SIRANO");
        builder.Property(p => p.Kullanici).HasColumnName("KULLANICI");
        builder.Property(p => p.Servis).HasColumnName("SERVIS").HasMaxLength(1);
        builder.Property(p => p.ServisAlt).HasColumnName("SERVIS_ALT");
        builder.Property(p => p.ServisSira).HasColumnName("SERVIS_SIRA");
        builder.HasKey(p => p.Id).HasName("PK_SERVISYETKI");
        builder.ToTable("SERVIS_YETKI");
    }
}

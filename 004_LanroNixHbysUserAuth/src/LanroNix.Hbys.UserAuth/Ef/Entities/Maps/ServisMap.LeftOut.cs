/*
 * Maps Servis onto SERVIS: Id is the key, using the SERVIS_SIRANO sequence, and Ad and
 * SkrsKlinikKodu get explicit column names.
 */
using LanroNix.EntityFrameworkCore.Extensions;
using Microsoft.EntityFrameworkCore;
using Microsoft.EntityFrameworkCore.Metadata.Builders;

#nullable disable

namespace LanroNix.Hbys.UserAuth.Ef.Entities.Maps;

internal class ServisMap : IEntityTypeConfiguration<Servis>
{
    public void Configure(EntityTypeBuilder<Servis> builder)
    {
        builder.HasKey(p => p.Id);

        builder.Property(p => p.Id).HasColumnName("ID").IsRequired().HasSequence("SERVIS_SIRANO");
        // No length limit is configured for Ad, unlike the one-character columns in other maps.
        builder.Property(p => p.Ad).HasColumnName("AD");
        builder.Property(p => p.SkrsKlinikKodu).HasColumnName("SKRS_KLINIK_KODU");
        builder.ToTable("SERVIS");
    }
}

/*
 * Maps ServisAlt onto SERVISALT with explicit column names. Its Id key is taken from the
 * SERVISALT_SIRANO sequence declared in UserAuthContext.
 */
using LanroNix.EntityFrameworkCore.Extensions;
using Microsoft.EntityFrameworkCore;
using Microsoft.EntityFrameworkCore.Metadata.Builders;

#nullable disable

namespace LanroNix.Hbys.UserAuth.Ef.Entities.Maps;

internal class ServisAltMap : IEntityTypeConfiguration<ServisAlt>
{
    public void Configure(EntityTypeBuilder<ServisAlt> builder)
    {
        builder.HasKey(p => p.Id);

        builder.Property(p => p.Id).HasColumnName("ID").IsRequired().HasSequence("SERVISALT_SIRANO");
        builder.Property(p => p.ServisId).HasColumnName("SERVIS_ID");
        builder.Property(p => p.SorumluDoktorId).HasColumnName("SORUMLUDOKTOR_ID");
        builder.Property(p => p.SabitKurumId).HasColumnName("SABIT_KURUM_ID");
        // No maximum length is set for Ad, so the provider's default string column type applies.
        builder.Property(p => p.Ad).HasColumnName("AD");
        builder.ToTable("SERVISALT");
    }
}

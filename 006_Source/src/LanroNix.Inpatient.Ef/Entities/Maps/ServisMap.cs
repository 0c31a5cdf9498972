/*
 * Maps the Servis entity onto the SERVIS table, naming each column, capping text lengths and
 * keying rows by Id.
 */
using LanroNix.EntityFrameworkCore.Extensions;
using Microsoft.EntityFrameworkCore;
using Microsoft.EntityFrameworkCore.Metadata.Builders;

namespace LanroNix.Inpatient.Ef.Entities.Maps;

internal class ServisMap : IEntityTypeConfiguration<Servis>
{
    public void Configure(EntityTypeBuilder<Servis> builder)
    {
        builder.Property(p => p.Id).HasColumnName("SIRANO").IsRequired().HasSequence("SERVIS_SIRANO");

        // Ad maps to a column named BOLUMU, not AD, so queries that filter or sort on Ad use that
        // column.
        builder.Property(p => p.Ad).HasColumnName("BOLUMU").HasMaxLength(30);
        builder.Property(p => p.Goster).HasColumnName("GOSTER");
        builder.Property(p => p.EhuOnayiVerebilir).HasColumnName("EHU_ONAYI_VEREBILIR").HasMaxLength(1);
        builder.Property(p => p.KonsulteYapilsin).HasColumnName("KONSULTE_YAPILSIN").HasMaxLength(1);


        builder.HasKey(p => p.Id).HasName("PK_SERVIS");
        builder.ToTable("SERVIS");
    }
}

/*
 * Maps HemsireNobetTeslim onto the HEMSIRENOBETTESLIM table, with a sequence-backed Id as the
 * primary key. Apart from Id, no property is marked required or given a length limit. Every other
 * column's nullability and size therefore come from EF Core conventions and the CLR property
 * types.
 */
using LanroNix.EntityFrameworkCore.Extensions;
using Lanronix.SivitCare.Ef.Entities;
using Microsoft.EntityFrameworkCore;
using Microsoft.EntityFrameworkCore.Metadata.Builders;

namespace Lanronix.SivitCare.Ef.Entities.Maps;

internal class HemsireNobetTeslimMap : IEntityTypeConfiguration<HemsireNobetTeslim>
{
    public void Configure(EntityTypeBuilder<HemsireNobetTeslim> builder)
    {
        // HasSequence attaches the sequence HEMSIRENOBETTESLIM_SIRANO to Id.
        builder.Property(p => p.Id)
                    .HasColumnName("SIRA_NO")
                    .IsRequired()
                    .HasSequence("HEMSIRENOBETTESLIM_SIRANO");
        builder.Property(p => p.PolserAlt)
                    .HasColumnName("POL_SER_ALT");
        builder.Property(p => p.TeslimAlan)
                    .HasColumnName("TESLIM_ALAN");
        builder.Property(p => p.TeslimAlanNot)
                    .HasColumnName("TESLIM_ALAN_NOT");
        builder.Property(p => p.TeslimAlmaTarihi)
                    .HasColumnName("TESLIM_ALMA_TARIHI");
        builder.Property(p => p.TeslimEden)
                    .HasColumnName("TESLIM_EDEN");
        builder.Property(p => p.TeslimEdenNot)
                    .HasColumnName("TESLIM_EDEN_NOT");
        builder.Property(p => p.TeslimEtmeTarihi)
                    .HasColumnName("TESLIM_ETME_TARIHI");
        builder.Property(p => p.Ameliyathane)
                    .HasColumnName("AMELIYATHANE");

        // HasName only sets the name EF Core uses for the key constraint, here PK_CALISTIGISERVIS.
        // That name is independent of the table name given by ToTable.
        builder.HasKey(p => p.Id)
               .HasName("PK_CALISTIGISERVIS");
        builder.ToTable("HEMSIRENOBETTESLIM");
    }
}

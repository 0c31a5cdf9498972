/*
 * Maps GraphValues to GRAPH_VALUES, with Id as key PK_GRAPH_VALUES from the GRAPH_VALUES_ID
 * sequence and required stay link and date.
 */
using LanroNix.EntityFrameworkCore.Extensions;
using Microsoft.EntityFrameworkCore;
using Microsoft.EntityFrameworkCore.Metadata.Builders;

namespace Lanronix.SivitCare.Ef.Entities.Maps;

internal class GraphValuesMap : IEntityTypeConfiguration<GraphValues>
{
    public void Configure(EntityTypeBuilder<GraphValues> builder)
    {
        builder.Property(p => p.Id).HasColumnName("ID").IsRequired().HasSequence("GRAPH_VALUES_ID");
        builder.Property(p => p.OnkayitId).HasColumnName("ONKAYIT_ID").IsRequired();
        // The column is EKLENME_TARIHI, not EKLENE_TARIH as in most tables here.
        builder.Property(p => p.EklenmeTarihi).HasColumnName("EKLENME_TARIHI").IsRequired();
        builder.HasKey(p => p.Id).HasName("PK_GRAPH_VALUES");
        builder.ToTable("GRAPH_VALUES");
    }
}

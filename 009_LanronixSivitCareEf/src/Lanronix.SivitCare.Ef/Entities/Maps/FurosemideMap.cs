/*
 * Maps Furosemide to FUROSEMIDE, with Id as key PK_FUROSEMIDE from the FUROSEMIDE_ID sequence and
 * required ONKAYIT_ID and EKLENE_TARIH columns.
 */
using LanroNix.EntityFrameworkCore.Extensions;
using Microsoft.EntityFrameworkCore;
using Microsoft.EntityFrameworkCore.Metadata.Builders;

namespace Lanronix.SivitCare.Ef.Entities.Maps;

internal class FurosemideMap : IEntityTypeConfiguration<Furosemide>
{
    public void Configure(EntityTypeBuilder<Furosemide> builder)
    {
        builder.Property(p => p.Id).HasColumnName("ID").IsRequired().HasSequence("FUROSEMIDE_ID");
        builder.Property(p => p.OnkayitId).HasColumnName("ONKAYIT_ID").IsRequired();
        builder.Property(p => p.EkleneTarih).HasColumnName("EKLENE_TARIH").IsRequired();
        // DELETED is optional; the entity declares it as int?.
        builder.Property(p => p.Deleted).HasColumnName("DELETED");
        builder.HasKey(p => p.Id).HasName("PK_FUROSEMIDE");
        builder.ToTable("FUROSEMIDE");
    }
}

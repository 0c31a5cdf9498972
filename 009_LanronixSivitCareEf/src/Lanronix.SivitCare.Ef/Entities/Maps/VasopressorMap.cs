/*
 * Maps Vasopressor to VASOPRESSOR, with Id as key PK_VASOPRESSOR from the VASOPRESSOR_ID sequence
 * and required stay link and date.
 */
using LanroNix.EntityFrameworkCore.Extensions;
using Microsoft.EntityFrameworkCore;
using Microsoft.EntityFrameworkCore.Metadata.Builders;

namespace Lanronix.SivitCare.Ef.Entities.Maps;

internal class VasopressorMap : IEntityTypeConfiguration<Vasopressor>
{
    public void Configure(EntityTypeBuilder<Vasopressor> builder)
    {
        builder.Property(p => p.Id).HasColumnName("ID").IsRequired().HasSequence("VASOPRESSOR_ID");
        builder.Property(p => p.OnkayitId).HasColumnName("ONKAYIT_ID").IsRequired();
        // Dopamin and Dobutamin are nullable bools, so each can be true, false or not recorded.
        builder.Property(p => p.Dopamin).HasColumnName("DOPAMIN");
        builder.Property(p => p.Dobutamin).HasColumnName("DOBUTAMIN");
        builder.Property(p => p.EkleneTarih).HasColumnName("EKLENE_TARIH").IsRequired();
        // DELETED is optional; the entity declares it as int?.
        builder.Property(p => p.Deleted).HasColumnName("DELETED");
        builder.HasKey(p => p.Id).HasName("PK_VASOPRESSOR");
        builder.ToTable("VASOPRESSOR");
    }
}

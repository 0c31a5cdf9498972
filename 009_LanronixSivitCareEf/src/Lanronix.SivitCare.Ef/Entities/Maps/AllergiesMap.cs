/*
 * Configures EF Core to store Allergies in table ALLERGIES, with Id as primary key PK_ALLERGIES
 * and the ALLERGIES_ID sequence named for it.
 */
using LanroNix.EntityFrameworkCore.Extensions;
using Microsoft.EntityFrameworkCore;
using Microsoft.EntityFrameworkCore.Metadata.Builders;

namespace Lanronix.SivitCare.Ef.Entities.Maps;

internal class AllergiesMap : IEntityTypeConfiguration<Allergies>
{
    public void Configure(EntityTypeBuilder<Allergies> builder)
    {
        builder.Property(p => p.Id).HasColumnName("ID").IsRequired().HasSequence("ALLERGIES_ID");
        builder.Property(p => p.PatientId).HasColumnName("PATIENT_ID").IsRequired();
        // Name is not marked required and is limited to 250 characters.
        builder.Property(p => p.Name).HasColumnName("NAME").HasMaxLength(250);
        builder.HasKey(p => p.Id).HasName("PK_ALLERGIES");
        builder.ToTable("ALLERGIES");
    }
}

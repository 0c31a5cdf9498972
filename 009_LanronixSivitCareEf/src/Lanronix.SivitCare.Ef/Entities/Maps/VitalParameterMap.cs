/*
 * Maps VitalParameter to VITAL_PARAMETER, one row of FiO2, SpO2 and PaO2 readings per ONKAYIT_ID
 * and date. Id is key PK_VITAL_PARAMETER with the VITAL_PARAMETER_ID sequence.
 */
using LanroNix.EntityFrameworkCore.Extensions;
using Microsoft.EntityFrameworkCore;
using Microsoft.EntityFrameworkCore.Metadata.Builders;

namespace Lanronix.SivitCare.Ef.Entities.Maps;

internal class VitalParameterMap : IEntityTypeConfiguration<VitalParameter>
{
    public void Configure(EntityTypeBuilder<VitalParameter> builder)
    {
        builder.Property(p => p.Id).HasColumnName("ID").IsRequired().HasSequence("VITAL_PARAMETER_ID");
        builder.Property(p => p.OnkayitId).HasColumnName("ONKAYIT_ID").IsRequired();
        // The three readings are nullable decimals; this mapping sets no precision or scale for
        // them.
        builder.Property(p => p.FIO2).HasColumnName("FIO2");
        builder.Property(p => p.SpO2).HasColumnName("SPO2");
        builder.Property(p => p.PaO2).HasColumnName("PAO2");
        builder.Property(p => p.EkleneTarih).HasColumnName("EKLENE_TARIH").IsRequired();
        builder.Property(p => p.Deleted).HasColumnName("DELETED");
        builder.HasKey(p => p.Id).HasName("PK_VITAL_PARAMETER");
        builder.ToTable("VITAL_PARAMETER");
    }
}

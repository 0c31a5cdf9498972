/*
 * Maps VitalSignLastValues onto view VVITAL_SIGN_LAST_VALUES as a keyless type; only
 * PreRegisterId, from required column PREREGISTER_ID, is configured.
 */
using LanroNix.EntityFrameworkCore.Extensions;
using Microsoft.EntityFrameworkCore;
using Microsoft.EntityFrameworkCore.Metadata.Builders;

namespace Lanronix.SivitCare.Ef.Entities.Maps;

internal class VitalSignLastValuesMap : IEntityTypeConfiguration<VitalSignLastValues>
{
    public void Configure(EntityTypeBuilder<VitalSignLastValues> builder)
    {
        builder.Property(p => p.PreRegisterId).HasColumnName("PREREGISTER_ID").IsRequired();
        builder.HasNoKey();
        builder.ToView("VVITAL_SIGN_LAST_VALUES");
    }
}

/*
 * Extends the shared IslemBilgiAbstract mapping with the KODU column for IslemBilgiAbstractInt
 * entities.
 */
using Microsoft.EntityFrameworkCore;
using Microsoft.EntityFrameworkCore.Metadata.Builders;

namespace Lanronix.SivitCare.Ef.Entities.Maps;

public class IslemBilgiAbstractIntMap<TEntity> : IslemBilgiAbstractMap<TEntity> where TEntity : IslemBilgiAbstractInt
{
    public override void Configure(EntityTypeBuilder<TEntity> builder)
    {
        // The base call must come first so the shared columns and key exist before this level adds
        // Kodu.
        base.Configure(builder);
        builder.Property(p => p.Kodu).HasColumnName("KODU");
    }
}

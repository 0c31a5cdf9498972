/*
 * Completes the IslemBilgiAbstract chain for IslemBilgileri by adding its Id column, sequence and
 * table name.
 */
using Microsoft.EntityFrameworkCore;
using Microsoft.EntityFrameworkCore.Metadata.Builders;
using LanroNix.EntityFrameworkCore.Extensions;

namespace Lanronix.SivitCare.Ef.Entities.Maps;

public class IslemBilgileriMap : IslemBilgiAbstractIntMap<IslemBilgileri>
{
    public override void Configure(EntityTypeBuilder<IslemBilgileri> builder)
    {
        base.Configure(builder);
        // Id is configured after base.Configure, which has already declared it as the key under
        // the shared constraint name.
        builder.Property(p => p.Id).HasColumnName("SIRA_NO").IsRequired().HasSequence("ISLEM_BILGILERI_SIRANO");

        builder.ToTable("ISLEM_BILGILERI");
    }
}

/*
 * Holds the column mappings shared by every IslemBilgiAbstract entity: the parent id, the type,
 * five description columns and the key. Configure is virtual so derived maps can call it and then
 * add their own columns. The table name and Id column come from those derived maps.
 */
using Microsoft.EntityFrameworkCore;
using Microsoft.EntityFrameworkCore.Metadata.Builders;

namespace Lanronix.SivitCare.Ef.Entities.Maps;

public class IslemBilgiAbstractMap<TEntity> : IEntityTypeConfiguration<TEntity> where TEntity : IslemBilgiAbstract
{
    public virtual void Configure(EntityTypeBuilder<TEntity> builder)
    {
        builder.Property(p => p.UstId).HasColumnName("UST_SIRANO");
        builder.Property(p => p.Turu).HasColumnName("TURU");

        builder.Property(p => p.Aciklama).HasColumnName("ACIKLAMA").HasMaxLength(800);
        builder.Property(p => p.Aciklama1).HasColumnName("ACIKLAMA1").HasMaxLength(800);
        builder.Property(p => p.Aciklama2).HasColumnName("ACIKLAMA2").HasMaxLength(800);
        builder.Property(p => p.Aciklama3).HasColumnName("ACIKLAMA3").HasMaxLength(800);
        builder.Property(p => p.Aciklama4).HasColumnName("ACIKLAMA4").HasMaxLength(800);
        // Every entity configured through this base gets the same key constraint name,
        // SYS_C0018389.
        builder.HasKey(p => p.Id).HasName("SYS_C0018389");
    }
}

/*
 * Maps DytRasyonOgunleri onto DYT_RASYON_OGUNLERI and links each row to two other entities through
 * its Ogun and BeslenmeSekli columns. For each of these links, the scalar foreign key and its
 * navigation share one column.
 */
using LanroNix.EntityFrameworkCore.Extensions;
using Microsoft.EntityFrameworkCore;
using Microsoft.EntityFrameworkCore.Metadata.Builders;

namespace Lanronix.SivitCare.Ef.Entities.Maps
{
    /// <summary>
    /// Dyt rasyon öğünleri map :D
    /// </summary>
    internal class DytRasyonOgunleriMap : IEntityTypeConfiguration<DytRasyonOgunleri>
    {
        public void Configure(EntityTypeBuilder<DytRasyonOgunleri> builder)
        {
            builder.Property(p => p.Id)
                .HasColumnName("SIRA_NO")
                .IsRequired()
                .HasSequence("DYT_RASYON_OGUNLERI_SIRANO");
            // RasyonId is required, but this map configures no relationship for it, so here it is
            // a plain NOT NULL column.
            builder.Property(p => p.RasyonId)
                .HasColumnName("RASYON_SIRANO")
                .IsRequired();
            builder.Property(p => p.Ogun)
                .HasColumnName("OGUN")
                .IsRequired();
            builder.Property(p => p.BeslenmeSekli)
                .HasColumnName("BESLENME_SEKLI")
                .IsRequired();
            builder.Property(p => p.Silindi)
                .HasColumnName("SILINDI");
            builder.Property(p => p.SilinmeTarihi)
                .HasColumnName("SILINME_TARIHI");
            builder.Property(p => p.OturumKodu)
                .HasColumnName("OTURUM_KODU");

            // WithMany() with no argument declares the relationship without a collection on the
            // related type. Because Ogun is required above, the relationship is required, and
            // every row must refer to a related row.
            builder.HasOne(p => p.OgunNavigation)
                .WithMany()
                .HasForeignKey(p => p.Ogun);
            builder.HasOne(p => p.BeslenmeSekliNavigation)
                .WithMany()
                .HasForeignKey(p => p.BeslenmeSekli);

            builder.HasKey(p => p.Id)
                .HasName("PK_DYT_RASYON_OGUNLERI");
            builder.ToTable("DYT_RASYON_OGUNLERI");
        }
    }
}

/*
 * Maps IlacTeslim onto the ILAC_TESLIM_TUTANAGI table. Id is a sequence-tied key with a named
 * constraint, and the model declares non-unique indexes on ONKAYIT_SIRANO and RECETE_NO.
 */
using Microsoft.EntityFrameworkCore;
using Microsoft.EntityFrameworkCore.Metadata.Builders;
using LanroNix.EntityFrameworkCore.Extensions;

namespace Lanronix.SivitCare.Ef.Entities.Maps
{
    internal class IlacTeslimMap : IEntityTypeConfiguration<IlacTeslim>
    {
        public void Configure(EntityTypeBuilder<IlacTeslim> builder)
        {
            builder.Property(p => p.Id).HasColumnName("SIRA_NO").HasSequence("ILAC_TESLIM_TUTANAGI_ID").IsRequired();
            // OnkayitId maps to ONKAYIT_SIRANO, and no relationship to another entity is
            // configured for it here.
            builder.Property(p => p.OnkayitId).HasColumnName("ONKAYIT_SIRANO");
            // Only TESLIM_EDEN has a length limit, of 100 characters. TESLIM_ALAN and RECETE_NO
            // take the default size and nullability of their types.
            builder.Property(p => p.TeslimEden).HasColumnName("TESLIM_EDEN").HasMaxLength(100);
            builder.Property(p => p.TeslimTarihi).HasColumnName("TESLIM_TARIHI");
            builder.Property(p => p.TeslimAlan).HasColumnName("TESLIM_ALAN");
            builder.Property(p => p.ReceteNo).HasColumnName("RECETE_NO");

            builder.HasKey(p => p.Id).HasName("PK_ILAC_TESLIM_TUTANAGI");
            // Both indexes are non-unique, so one ONKAYIT_SIRANO or RECETE_NO value may appear on
            // several rows.
            builder.HasIndex(p => p.OnkayitId).HasDatabaseName("ILAC_TESLIM_TUTANAGI_ONKAYIT");
            builder.HasIndex(p => p.ReceteNo).HasDatabaseName("NDX_ILACTESLIMTUT_RECNO");
            builder.ToTable("ILAC_TESLIM_TUTANAGI");
        }
    }
}

/*
 * Maps DytPaketTanimlari onto DYT_PAKET_TANIMLARI with a sequence-backed key and two text columns
 * of at most 200 characters each.
 */
using LanroNix.EntityFrameworkCore.Extensions;
using Microsoft.EntityFrameworkCore;
using Microsoft.EntityFrameworkCore.Metadata.Builders;

namespace Lanronix.SivitCare.Ef.Entities.Maps
{
    /// <summary>
    /// Dyt paket tanımları map :D
    /// </summary>
    internal class DytPaketTanimlariMap : IEntityTypeConfiguration<DytPaketTanimlari>
    {
        public void Configure(EntityTypeBuilder<DytPaketTanimlari> builder)
        {
            // HasSequence ties key values to DYT_PAKET_TANIMLARI_ID, and IsRequired keeps the
            // column NOT NULL.
            builder.Property(p => p.Id)
                .HasColumnName("SIRA_NO")
                .IsRequired()
                .HasSequence("DYT_PAKET_TANIMLARI_ID");
            builder.Property(p => p.PaketAdi)
                .HasColumnName("PAKET_ADI")
                .HasMaxLength(200);
            builder.Property(p => p.PaketAciklama)
                .HasColumnName("PAKET_ACIKLAMA")
                .HasMaxLength(200);

            // This key constraint name ends in _PK, unlike the PK_ prefix in DytOgunlerMap, so it
            // must be copied exactly as written.
            builder.HasKey(p => p.Id)
                .HasName("DYT_PAKET_TANIMLARI_PK");
            builder.ToTable("DYT_PAKET_TANIMLARI");
        }
    }
}

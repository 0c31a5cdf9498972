/*
 * Maps HsbPlaniSabitleri onto HSBPLANI_SABITLERI with an Id passed to HasSequence, a named primary
 * key, and separate non-unique indexes on TaniKodu and Turu.
 */
using Lanronix.SivitCare.Ef.Entities;
using LanroNix.EntityFrameworkCore.Extensions;

using Microsoft.EntityFrameworkCore;
using Microsoft.EntityFrameworkCore.Metadata.Builders;

namespace Lanronix.SivitCare.Ef.Entities.Maps
{
	internal class HsbPlaniSabitleriMap : IEntityTypeConfiguration<HsbPlaniSabitleri>
	{
		public void Configure(EntityTypeBuilder<HsbPlaniSabitleri> builder)
		{
			builder.Property(p => p.Id).HasColumnName("SIRA_NO").IsRequired(true).HasSequence("HSBPLANI_SABITLERI_SIRANO");

			builder.Property(p => p.TaniKodu).HasColumnName("TANI_KODU");
			builder.Property(p => p.Turu).HasColumnName("TURU");
			builder.Property(p => p.Aciklama).HasColumnName("ACIKLAMA").HasMaxLength(4000);
			builder.Property(p => p.Aktif).HasColumnName("AKTIF");

			builder.HasKey(p => p.Id).HasName("PK_HSBPLANISABITLERI_SIRANO");
			// These are two single-column indexes rather than one composite index. A filter on
			// Turu alone can use its own index, but a filter on both columns has no combined index
			// to use.
			builder.HasIndex(p => new { p.TaniKodu }).HasDatabaseName("INX_HSBPLANISABITLERI_TANIKODU");
			builder.HasIndex(p => new { p.Turu }).HasDatabaseName("INX_HSBPLANISABITLERI_TURU");
			builder.ToTable("HSBPLANI_SABITLERI");
		}
	}
}

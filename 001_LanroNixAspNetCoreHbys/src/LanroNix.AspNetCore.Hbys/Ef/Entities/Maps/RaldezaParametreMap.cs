/*
 * Maps RaldezaParametre to RALDEZA_PARAMETRE with explicit column names and length limits.
 */
using Microsoft.EntityFrameworkCore;
using Microsoft.EntityFrameworkCore.Metadata.Builders;

namespace LanroNix.AspNetCore.Hbys.Ef.Entities.Maps;

internal class RaldezaParametreMap : IEntityTypeConfiguration<RaldezaParametre>
{
	public void Configure(EntityTypeBuilder<RaldezaParametre> builder)
	{
		builder.Property(p => p.Ad).HasColumnName("AD")
		   .HasMaxLength(100)
		   .IsRequired();

		builder.Property(p => p.Deger).HasColumnName("DEGER")
		   .HasMaxLength(500);

		builder.Property(p => p.Aciklama).HasColumnName("ACIKLAMA")
		   .HasMaxLength(4000);

		// Ad is the primary key, so every parameter name must be unique and at most 100
		// characters.
		builder.HasKey(p => p.Ad);
		builder.ToTable("RALDEZA_PARAMETRE");
	}
}

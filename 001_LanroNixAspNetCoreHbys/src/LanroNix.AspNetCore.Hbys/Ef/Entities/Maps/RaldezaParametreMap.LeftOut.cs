/*
 * Maps RaldezaParametre to RALDEZA_PARAMETRELER with length limits on the name, value and
 * description columns, an Id key, and a non-unique index on Ad for lookups by name.
 */
namespace LanroNix.AspNetCore.Hbys.Ef.Entities.Maps;

internal class RaldezaParametreMap : IEntityTypeConfiguration<RaldezaParametre>
{
	public void Configure(EntityTypeBuilder<RaldezaParametre> builder)
	{
		builder.Property(p => p.Ad).HasMaxLength(50).HasColumnName("AD");
		builder.Property(p => p.Deger).HasMaxLength(100).HasColumnName("DEGER");
		builder.Property(p => p.Aciklama).HasMaxLength(400).HasColumnName("ACIKLAMA");

		builder.HasKey(r => r.Id);

		builder.HasIndex(x => x.Ad);

		builder.ToTable("RALDEZA_PARAMETRELER");
	}
}

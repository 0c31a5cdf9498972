/*
 * Maps ProgramSabiti to PROGRAM_SABITLERI with length limits on the parameter columns and a
 * required SabitKurumId. The Id key is tied to the PROGRAM_SABITLERI_SIRANO sequence, and
 * ParametreAdi gets a non-unique index.
 */
using LanroNix.EntityFrameworkCore.Extensions;

namespace LanroNix.AspNetCore.Hbys.Ef.Entities.Maps;

internal class ProgramSabitiMap : IEntityTypeConfiguration<ProgramSabiti>
{
	public void Configure(EntityTypeBuilder<ProgramSabiti> builder)
	{
		builder.Property(p => p.ParametreAdi).HasMaxLength(30);
		builder.Property(p => p.ParametreDeger).HasMaxLength(300);
		builder.Property(p => p.ParametreAciklama).HasMaxLength(1000);

		builder.Property(p => p.SabitKurumId).IsRequired();
		builder.Property(p => p.Id).IsRequired().HasSequence("PROGRAM_SABITLERI_SIRANO");

		builder.HasKey(r => r.Id);

		builder.HasIndex(x => x.ParametreAdi);

		builder.ToTable("PROGRAM_SABITLERI");
	}
}

/*
 * Maps ProgramSabiti to PROGRAM_SABITLERI, naming every column and capping text lengths, with
 * SabitKurumId and ParametreAdi both required.
 */
using Microsoft.EntityFrameworkCore;
using Microsoft.EntityFrameworkCore.Metadata.Builders;

namespace LanroNix.AspNetCore.Hbys.Ef.Entities.Maps;

internal class ProgramSabitiMap : IEntityTypeConfiguration<ProgramSabiti>
{
	public void Configure(EntityTypeBuilder<ProgramSabiti> builder)
	{
		builder.Property(p => p.SabitKurumId).HasColumnName("SABIT_KURUM_ID")
		   .IsRequired();

		builder.Property(p => p.ParametreAdi).HasColumnName("PARAMETRE_ADI")
		   .HasMaxLength(100)
		   .IsRequired();

		builder.Property(p => p.ParametreDeger).HasColumnName("PARAMETRE_DEGER")
		   .HasMaxLength(500);

		builder.Property(p => p.ParametreAciklama).HasColumnName("PARAMETRE_ACIKLAMA")
		   .HasMaxLength(4000);

		builder.Property(p => p.GrupKodu).HasColumnName("GRUP_KODU");

		builder.Property(p => p.Aktif).HasColumnName("AKTIF");

		// A parameter name is unique only within one SabitKurumId, so (1, "X") and (2, "X") can
		// both exist but a second (1, "X") cannot.
		builder.HasKey(r => new { r.SabitKurumId, r.ParametreAdi });
		builder.ToTable("PROGRAM_SABITLERI");
	}
}

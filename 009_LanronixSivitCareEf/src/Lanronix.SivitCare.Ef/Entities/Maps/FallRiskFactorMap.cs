/*
 * Maps FallRiskFactor onto table DUSME_RISK_FAKTORLERI with explicit column names, a 250-character
 * limit on TANIMI and a key constraint named PK_DUSME_RISK_FAKTORLERI.
 */
using Lanronix.SivitCare.Ef.Entities.Enums;
using Microsoft.EntityFrameworkCore;
using Microsoft.EntityFrameworkCore.Metadata.Builders;

namespace Lanronix.SivitCare.Ef.Entities.Maps;

internal class FallRiskFactorMap : IEntityTypeConfiguration<FallRiskFactor>
{
    public void Configure(EntityTypeBuilder<FallRiskFactor> builder)
	{
		// Unlike the maps for EhuOnayTakip, EpkSablon and EsyaTeslim, Id gets no sequence name, so
		// its values come from EF Core conventions and the database.
		builder.Property(p => p.Id).HasColumnName("SIRA_NO").IsRequired();
		builder.Property(p => p.Turu).HasColumnName("TURU");
        builder.Property(p => p.OlcekTuru).HasColumnName("OLCEK_TURU");
        builder.Property(p => p.Siralama).HasColumnName("SIRALAMA");
		builder.Property(p => p.Tanimi).HasColumnName("TANIMI").HasMaxLength(250);
		builder.Property(p => p.Puan).HasColumnName("PUAN");
		builder.Property(p => p.Aktif).HasColumnName("AKTIF");

		builder.HasKey(p => p.Id).HasName("PK_DUSME_RISK_FAKTORLERI");
		builder.ToTable("DUSME_RISK_FAKTORLERI");
	}
}

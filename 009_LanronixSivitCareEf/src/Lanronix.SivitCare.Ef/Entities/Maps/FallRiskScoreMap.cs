/*
 * Maps FallRiskScore onto table DUSME_RISK_PUANLAMA. Each row links an OlcekId and a FaktorId with
 * a Puan, under a sequence-backed SIRA_NO key.
 */
using LanroNix.EntityFrameworkCore.Extensions;
using Microsoft.EntityFrameworkCore;
using Microsoft.EntityFrameworkCore.Metadata.Builders;

namespace Lanronix.SivitCare.Ef.Entities.Maps;

internal class FallRiskScoreMap : IEntityTypeConfiguration<FallRiskScore>
{
    public void Configure(EntityTypeBuilder<FallRiskScore> builder)
    {                       

        builder
            .Property(p => p.Id)
            .HasColumnName("SIRA_NO")
            .IsRequired()
            .HasSequence("DUSME_RISK_PUANLAMA_SN");

        builder
            .Property(p => p.OlcekId)
            .HasColumnName("OLCEK_SIRANO");

        builder
            .Property(p => p.FaktorId)
            .HasColumnName("FAKTOR_SIRANO");

        builder
            .Property(p => p.Puan)
            .HasColumnName("PUAN");


        // The key is SIRA_NO alone, not the OlcekId and FaktorId pair, so the same pair may
        // repeat. The OLCK index serves lookups by OlcekId.
        builder
            .HasKey(p => p.Id)
            .HasName($"PK_DUSME_RISK_PUANLAMA");

        //indexes
        builder
            .HasIndex(p => p.OlcekId)
            .HasDatabaseName("DUSME_RISK_PUANLAMA_OLCK");


        builder.ToTable("DUSME_RISK_PUANLAMA");

    }
}

/*
 * Maps KonsulteEngelliBranslar to KONSULTE_ENGELLI_BRANSLAR, where each row pairs a ServisId with
 * an EngelliServisId and records IslemYapan and IslemTarihi. The SIRA_NO key draws on the
 * KONSULTE_ENGELLI_BRANSLAR_ID sequence.
 */
using LanroNix.EntityFrameworkCore.Extensions;

using Microsoft.EntityFrameworkCore;
using Microsoft.EntityFrameworkCore.Metadata.Builders;

namespace LanroNix.Inpatient.Ef.Entities.Maps;

internal class KonsulteEngelliBranslarMap : IEntityTypeConfiguration<KonsulteEngelliBranslar>
{
    public void Configure(EntityTypeBuilder<KonsulteEngelliBranslar> builder)
    {
        builder.Property(p => p.Id)
            .HasColumnName("SIRA_NO")
            .IsRequired()
            .HasSequence("KONSULTE_ENGELLI_BRANSLAR_ID");
        builder.Property(p => p.ServisId).HasColumnName("SERVIS_SIRANO");
        builder.Property(p => p.EngelliServisId).HasColumnName("ENGELLI_SERVIS_SIRANO");
        builder.Property(p => p.IslemTarihi).HasColumnName("ISLEM_TARIHI");
        builder.Property(p => p.IslemYapan).HasColumnName("ISLEM_YAPAN");

        // The constraint is named PKKONSULTE_ENGELLIBRANSLAR, and migrations use exactly this
        // name.
        builder.HasKey(p => new { p.Id }).HasName("PKKONSULTE_ENGELLIBRANSLAR");

        builder.ToTable("KONSULTE_ENGELLI_BRANSLAR");



    }
}

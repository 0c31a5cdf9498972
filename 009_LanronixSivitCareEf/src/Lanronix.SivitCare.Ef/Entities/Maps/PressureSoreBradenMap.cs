/*
 * Maps BasiYarasiTakipBraden onto BASI_YARASI_TAKIP_BRADEN. SIRA_NO is the required key from the
 * BASI_YARASI_TAKIP_BRADEN_ID sequence, and UST_ID is required as well. The six columns from
 * MOBILIZASYON to SURTUNME, the score and the operator, session and date columns are mapped by
 * name only.
 */
using LanroNix.EntityFrameworkCore.Extensions;
using Microsoft.EntityFrameworkCore;
using Microsoft.EntityFrameworkCore.Metadata.Builders;

namespace Lanronix.SivitCare.Ef.Entities.Maps;

/// <summary>
///  <see cref="BasiYarasiTakipBraden"/> entitesinin tablo tanımlamalarının yapıldığı class
/// </summary>
internal class PressureSoreBradenMap : IEntityTypeConfiguration<BasiYarasiTakipBraden>
{
    /// <inheritdoc cref="IEntityTypeConfiguration{BasiYarasiTakipBraden}.Configure" />
    public void Configure(EntityTypeBuilder<BasiYarasiTakipBraden> builder)
    {
        builder.Property(p => p.Id).HasColumnName("SIRA_NO").IsRequired().HasSequence("BASI_YARASI_TAKIP_BRADEN_ID");
        builder.Property(p => p.UstId).HasColumnName("UST_ID").IsRequired();
        builder.Property(p => p.Mobilizasyon).HasColumnName("MOBILIZASYON");
        builder.Property(p => p.Aktivite).HasColumnName("AKTIVITE");
        builder.Property(p => p.DuygusalAlgi).HasColumnName("DUYGUSAL_ALGI");
        builder.Property(p => p.Beslenme).HasColumnName("BESLENME");
        builder.Property(p => p.VucutTemizligi).HasColumnName("VUCUT_TEMIZLIGI");
        builder.Property(p => p.Surtunme).HasColumnName("SURTUNME");
        // SKOR is stored as its own column, and nothing in this map derives it from the six
        // columns above it. Whatever writes a row has to set it.
        builder.Property(p => p.Skor).HasColumnName("SKOR");
        builder.Property(p => p.IslemYapan).HasColumnName("ISLEM_YAPAN");
        builder.Property(p => p.OturumKodu).HasColumnName("OTURUM_KODU");
        builder.Property(p => p.IslemTarihi).HasColumnName("ISLEM_TARIHI");

        builder.HasKey(p => p.Id).HasName("PK_BASI_YARASI_TAKIP_BRD");
        // The unique index on UST_ID lets each UstId value appear on at most one row. A second row
        // with the same UstId is rejected by the index.
        builder.HasIndex(p => p.UstId).HasDatabaseName("BASI_YARASI_TAKIP_BRD_UST").IsUnique();
        builder.ToTable("BASI_YARASI_TAKIP_BRADEN");
    }
}

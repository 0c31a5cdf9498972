/*
 * Maps ApacheScore onto the APACHE_SKORLAMA table, keyed on SIRA_NO and indexed by OnkayitId.
 * Column names are spelled out explicitly, so several of them differ from their property names. As
 * in the other maps, the fluent calls only record model metadata, and their order within Configure
 * does not matter.
 */
#nullable disable

using LanroNix.EntityFrameworkCore.Extensions;
using Microsoft.EntityFrameworkCore;
using Microsoft.EntityFrameworkCore.Metadata.Builders;
using Lanronix.SivitCare.Ef.Entities.Enums;

namespace Lanronix.SivitCare.Ef.Entities.Maps
{
    internal class ApacheScoreMap : IEntityTypeConfiguration<ApacheScore>
    {
        public void Configure(EntityTypeBuilder<ApacheScore> builder)
        {
            // SIRA_NO is required and tied, through the LanroNix extension, to the
            // APACHE_SKORLAMA_ID sequence, which is named after the table rather than the class.
            builder.Property(p => p.Id).HasColumnName("SIRA_NO").IsRequired()
                .HasSequence("APACHE_SKORLAMA_ID");

            // OnkayitId is not marked required here, unlike in AgriTanilamaMap, so its nullability
            // follows its CLR type alone.
            builder.Property(p => p.OnkayitId).HasColumnName("ONKAYIT_SIRANO");
            builder.Property(p => p.Skor).HasColumnName("SKOR");
            builder.Property(p => p.BeklenenOran).HasColumnName("BEKLENEN_ORAN");
            builder.Property(p => p.IslemYapan).HasColumnName("ISLEM_YAPAN");
            builder.Property(p => p.OturumKodu).HasColumnName("OTURUM_KODU");
            builder.Property(p => p.IslemTarihi).HasColumnName("ISLEM_TARIHI");
            builder.Property(p => p.Euroscore).HasColumnName("EUROSCORE");
            builder.Property(p => p.Saps2).HasColumnName("SAPS2");
            builder.Property(p => p.Sofa).HasColumnName("SOFA");
            builder.Property(p => p.Casus).HasColumnName("CASUS");
            builder.Property(p => p.Saps2Genisletilmis).HasColumnName("SAPS2_GENISLETILMIS");
            builder.Property(p => p.BeklenenOranDuzeltilmis).HasColumnName("BEKLENEN_ORAN_DUZELTILMIS");
            builder.Property(p => p.Snapii).HasColumnName("SNAPII");
            builder.Property(p => p.Snappeii).HasColumnName("SNAPPEII");
            builder.Property(p => p.Prism).HasColumnName("PRISM");
            builder.Property(p => p.PrismBeklnenOlumOrn).HasColumnName("PRISM_BEKLNEN_OLUM_ORN");
            builder.Property(p => p.SeptikSok).HasColumnName("SEPTIK_SOK");
            builder.Property(p => p.SepsisDurumu).HasColumnName("SEPSIS_DURUMU");
            // The property Pelod maps to PELOD_SKORU, so the column name is longer than the
            // property name.
            builder.Property(p => p.Pelod).HasColumnName("PELOD_SKORU");
            builder.Property(p => p.PelodBeklenenOlumOrani).HasColumnName("PELOD_BEKLENEN_OLUM_ORANI");

            builder.HasKey(p => p.Id).HasName("PK_APACHE_SKORLAMA");
            // HasIndex creates a non-unique index by default, so one OnkayitId may have several
            // score rows. The index is given the explicit name APACHE_SKORLAMA_IDX1.
            builder.HasIndex(p => p.OnkayitId).HasDatabaseName("APACHE_SKORLAMA_IDX1");

            builder.ToTable("APACHE_SKORLAMA");
        }
    }
}

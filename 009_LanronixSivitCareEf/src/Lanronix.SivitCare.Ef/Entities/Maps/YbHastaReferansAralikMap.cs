using LanroNix.EntityFrameworkCore.Extensions;
using Microsoft.EntityFrameworkCore;
using Microsoft.EntityFrameworkCore.Metadata.Builders;
using Lanronix.SivitCare.Ef.Entities.Enums;

namespace Lanronix.SivitCare.Ef.Entities.Maps
{
    /// <summary>
    /// YB_HASTA_REFERANS_ARALIK tablosu için Entity Framework Core Fluent API konfigürasyonu
    /// </summary>
    public class YbHastaReferansAralikMap : IEntityTypeConfiguration<YbHastaReferansAralik>
    {
        /// <summary>
        /// No key name is given, so EF names the primary key PK_YB_HASTA_REFERANS_ARALIK by
        /// convention. Column types are fixed only where set: TIMESTAMP(6) keeps six fractional
        /// digits, e.g. 10:15:30.123456, and NUMBER(10,0) holds whole numbers of up to ten digits.
        /// Apart from the key, only KURAL_TIPI is forced non-null; the other columns take
        /// nullability from the property types. OnkayitId maps to ONKAYIT_SIRANO and
        /// RaldezaVersiyon to KRMDVERSIYON, so property and column names cannot be assumed to
        /// match.
        /// </summary>
        public void Configure(EntityTypeBuilder<YbHastaReferansAralik> builder)
        {
            // Tablo adı
            builder.ToTable("YB_HASTA_REFERANS_ARALIK");

            // Primary Key
            builder.HasKey(e => e.Id);

            // Id - SIRA_NO sütunu, Sequence kullanımı
            builder.Property(e => e.Id)
                .HasColumnName("SIRA_NO")
                .HasSequence(sequenceName: "YB_HASTA_REFERANS_ARALIK_SEQ")
                .IsRequired();

            // KuralTipi - KURAL_TIPI sütunu, Required
            builder.Property(e => e.KuralTipi)
                .HasColumnName("KURAL_TIPI")
                .IsRequired();

            // IzlemTanimId - IZLEM_TANIM_ID sütunu, Nullable
            builder.Property(e => e.IzlemTanimId)
                .HasColumnName("IZLEM_TANIM_ID");

            // SkorTuru - SKOR_TURU sütunu
            builder.Property(e => e.SkorTuru)
                .HasColumnName("SKOR_TURU");

            // Min - MIN sütunu
            builder.Property(e => e.Min)
                .HasColumnName("MIN");

            // Max - MAX sütunu
            builder.Property(e => e.Max)
                .HasColumnName("MAX");

            // Operator - OPERATOR sütunu
            builder.Property(e => e.Operator)
                .HasColumnName("OPERATOR");

            // IslemYapan - ISLEM_YAPAN sütunu, Oracle NUMBER tipi
            builder.Property(e => e.IslemYapan)
                .HasColumnName("ISLEM_YAPAN")
                .HasColumnType("NUMBER");

            // IslemTarihi - ISLEM_TARIHI sütunu, Oracle TIMESTAMP(6) tipi
            builder.Property(e => e.IslemTarihi)
                .HasColumnName("ISLEM_TARIHI")
                .HasColumnType("TIMESTAMP(6)");

            // OturumKodu - OTURUM_KODU sütunu
            builder.Property(e => e.OturumKodu)
                .HasColumnName("OTURUM_KODU")
                .HasColumnType("NUMBER(10,0)");

            // Silindi - SILINDI sütunu
            builder.Property(e => e.Silindi)
                .HasColumnName("SILINDI");

            // SilinmeTarihi - SILINME_TARIHI sütunu, Oracle TIMESTAMP(6) tipi
            builder.Property(e => e.SilinmeTarihi)
                .HasColumnName("SILINME_TARIHI")
                .HasColumnType("TIMESTAMP(6)");

            // OnkayitId - ONKAYIT_SIRANO sütunu
            builder.Property(e => e.OnkayitId)
                .HasColumnName("ONKAYIT_SIRANO");

            // OncelikTuru - ONCELIK_TURU sütunu
            builder.Property(e => e.OncelikTuru)
                .HasColumnName("ONCELIK_TURU");

            // RaldezaVersiyon - KRMDVERSIYON sütunu, Oracle NUMBER tipi
            builder.Property(e => e.RaldezaVersiyon)
                .HasColumnName("KRMDVERSIYON")
                .HasColumnType("NUMBER");
        }
    }
}

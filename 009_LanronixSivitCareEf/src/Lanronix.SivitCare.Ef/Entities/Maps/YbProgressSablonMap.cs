/*
 * Maps YbProgressSablon to YB_PROGRESS_SABLON, with a SIRA_NO key drawn from
 * YB_PROGRESS_SABLON_SEQ. Apart from the key, no column here is marked required or given a length
 * or column type, so those follow from the entity's CLR types.
 */
using LanroNix.EntityFrameworkCore.Extensions;
using Microsoft.EntityFrameworkCore;
using Microsoft.EntityFrameworkCore.Metadata.Builders;

namespace Lanronix.SivitCare.Ef.Entities.Maps
{
    /// <summary>
    /// YB_PROGRESS_SABLON tablosu için Entity Framework Core Fluent API konfigürasyonu
    /// </summary>
    public class YbProgressSablonMap : IEntityTypeConfiguration<YbProgressSablon>
    {
        /// <summary>
        /// HasKey is called without HasName, so the key constraint name follows EF Core's
        /// convention, unlike the fixed names used in the other maps.
        /// </summary>
        public void Configure(EntityTypeBuilder<YbProgressSablon> builder)
        {
            // Tablo adı
            builder.ToTable("YB_PROGRESS_SABLON");

            // Primary Key
            builder.HasKey(x => x.Id);

            // PK - SIRA_NO sütunu, Sequence kullanımı
            builder.Property(x => x.Id)
                .HasColumnName("SIRA_NO")
                .HasSequence("YB_PROGRESS_SABLON_SEQ")
                .IsRequired();

            // Diğer property'ler
            builder.Property(x => x.SablonAdi)
                .HasColumnName("SABLON_ADI");

            builder.Property(x => x.SablonIcerik)
                .HasColumnName("SABLON_ICERIK");

            builder.Property(x => x.DoktorId)
                .HasColumnName("DOKTOR_ID");

            builder.Property(x => x.IslemTarihi)
                .HasColumnName("ISLEM_TARIHI");

            builder.Property(x => x.IslemYapan)
                .HasColumnName("ISLEM_YAPAN");

            builder.Property(x => x.OturumKodu)
                .HasColumnName("OTURUM_KODU");

            // The property is SilmeTarihi but the column is SILINME_TARIHI, so LINQ queries must
            // use the property name.
            builder.Property(x => x.SilmeTarihi)
                .HasColumnName("SILINME_TARIHI");

            builder.Property(x => x.Silindi)
                .HasColumnName("SILINDI");
        }
    }
}

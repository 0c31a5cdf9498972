using LanroNix.EntityFrameworkCore.Extensions;
using Microsoft.EntityFrameworkCore;
using Microsoft.EntityFrameworkCore.Metadata.Builders;

namespace Lanronix.SivitCare.Ef.Entities.Maps
{
    /// <summary>
    /// YB_VITAL_FAVORI tablosu için Entity Framework Core Fluent API konfigürasyonu
    /// </summary>
    public class YbVitalFavoriMap : IEntityTypeConfiguration<YbVitalFavori>
    {
        /// <summary>
        /// EF names the key PK_YB_VITAL_FAVORI by convention, as no name is given. Only the two
        /// timestamp columns get an explicit type; TIMESTAMP(6) keeps microseconds, e.g.
        /// 08:30:00.250000. No relationship is configured for IzlemTanimId here, and no column
        /// except SIRA_NO is forced non-null, so nullability follows the property types.
        /// </summary>
        public void Configure(EntityTypeBuilder<YbVitalFavori> builder)
        {
            // Tablo adı
            builder.ToTable("YB_VITAL_FAVORI");
            
            // Primary Key
            builder.HasKey(e => e.Id);
            
            // Id - SIRA_NO sütunu, Sequence kullanımı
            builder.Property(e => e.Id)
                .HasColumnName("SIRA_NO")
                .HasSequence(sequenceName: "YB_VITAL_FAVORI_SEQ")
                .IsRequired();
            
            // IslemYapan - ISLEM_YAPAN sütunu, Nullable
            builder.Property(e => e.IslemYapan)
                .HasColumnName("ISLEM_YAPAN");
            
            // IslemTarihi - ISLEM_TARIHI sütunu, Oracle TIMESTAMP(6) tipi
            builder.Property(e => e.IslemTarihi)
                .HasColumnName("ISLEM_TARIHI")
                .HasColumnType("TIMESTAMP(6)");
            
            // KullaniciId - KULLANICI_ID sütunu
            builder.Property(e => e.KullaniciId)
                .HasColumnName("KULLANICI_ID");
            
            // IzlemTanimId - IZLEM_TANIM_ID sütunu
            builder.Property(e => e.IzlemTanimId)
                .HasColumnName("IZLEM_TANIM_ID");
            
            // OturumKodu - OTURUM_KODU sütunu
            builder.Property(e => e.OturumKodu)
                .HasColumnName("OTURUM_KODU");
            
            // Silindi - SILINDI sütunu
            builder.Property(e => e.Silindi)
                .HasColumnName("SILINDI");
            
            // SilinmeTarihi - SILINME_TARIHI sütunu, Oracle TIMESTAMP(6) tipi
            builder.Property(e => e.SilinmeTarihi)
                .HasColumnName("SILINME_TARIHI")
                .HasColumnType("TIMESTAMP(6)");
        }
    }
}

/*
 * Maps the HarizmiOlcegiV2 entity to the HARIZMI_OLCEGI_V2 table. Configure ties the required Id
 * key to the HARIZMI_OLCEGI_V2_ID sequence through HasSequence and names a column for each
 * property. It declares two non-unique indexes: one on OnkayitId and a composite one on ProtokolNo
 * and YatPol. The audit fields use English property names but keep the same ISLEM_YAPAN and
 * ISLEM_TARIHI column names as the other maps.
 */
using LanroNix.EntityFrameworkCore.Extensions;
using Lanronix.SivitCare.Ef.Entities;
using Microsoft.EntityFrameworkCore;
using Microsoft.EntityFrameworkCore.Metadata.Builders;

namespace Lanronix.SivitCare.Ef.Entities.Maps
{
    internal class HarizmiOlcegiV2Map: IEntityTypeConfiguration<HarizmiOlcegiV2>
    {
        public void Configure(EntityTypeBuilder<HarizmiOlcegiV2> builder)
        {
            builder.Property(p => p.Id)
                .HasColumnName("SIRA_NO")
                .IsRequired()
                .HasSequence("HARIZMI_OLCEGI_V2_ID");

            // TransactionByUser and TransactionDate map to ISLEM_YAPAN and ISLEM_TARIHI. Queries
            // against this table therefore see the same column names as tables whose properties
            // are IslemYapan and IslemTarihi.
            builder.Property(p => p.TransactionByUser)
                .HasColumnName("ISLEM_YAPAN");

            builder.Property(p => p.OturumKodu)
                .HasColumnName("OTURUM_KODU");

            builder.Property(p => p.TransactionDate)
                .HasColumnName("ISLEM_TARIHI");

            builder.Property(p => p.KayitTarihi)
                .HasColumnName("KAYIT_TARIHI");

            builder.Property(p => p.OnkayitId)
                .HasColumnName("ONKAYIT_SIRANO")
                .IsRequired();

            builder.Property(p => p.ProtokolNo)
                .HasColumnName("PROTOKOL_NO");

            // YatPol holds at most one character and is also the second column of the
            // NDX_HARIZMI_OLCEGI_2PRT index.
            builder.Property(p => p.YatPol)
                .HasColumnName("YAT_POL")
                .HasMaxLength(1);

            builder.Property(p => p.DegerlendirmeTuru)
                .HasColumnName("DEGERLENDIRME_TURU");

            builder.Property(p => p.HemsireNotu)
                .HasColumnName("HEMSIRE_NOTU")
                .HasMaxLength(250);

            builder.Property(p => p.Puan)
                .HasColumnName("PUAN");
            builder.Property(p => p.Yas)
                .HasColumnName("YAS");
            builder.Property(p => p.DusmeHikayesi)
                .HasColumnName("DUSME_HIKAYESI");
            builder.Property(p => p.Hastaliklar)
                .HasColumnName("HASTALIKLAR");
            builder.Property(p => p.Gorme)
                .HasColumnName("GORME");
            builder.Property(p => p.Ilac)
                .HasColumnName("ILAC");
            builder.Property(p => p.Ekipman)
                .HasColumnName("EKIPMAN");
            builder.Property(p => p.Hareket)
                .HasColumnName("HAREKET");
            builder.Property(p => p.Sedasyon)
                .HasColumnName("SEDASYON");
            builder.Property(p => p.MentalDurum)
                .HasColumnName("MENTAL_DURUM");
            builder.Property(p => p.YasamBulgusu)
                .HasColumnName("YASAM_BULGUSU");
            builder.Property(p => p.Diger)
                .HasColumnName("DIGER");

            builder.HasKey(p => p.Id)
                .HasName("PK_HARIZMI_OLCEGI_V2");

            builder.HasIndex(p => p.OnkayitId)
                .HasDatabaseName("NDX_HARIZMI_OLCEGI_2ONK");

            // The member order in the anonymous type sets the index column order. ProtokolNo
            // leads, so filters on ProtokolNo alone or on both columns can use this index, while
            // filters on YatPol alone generally cannot.
            builder.HasIndex(p => new { p.ProtokolNo, p.YatPol })
                .HasDatabaseName("NDX_HARIZMI_OLCEGI_2PRT");

            builder.ToTable("HARIZMI_OLCEGI_V2");
        }
    }
}

/*
 * Maps BasiYarasiTakip onto BASI_YARASI_TAKIP. It names each column, caps only BOYUTU's length at
 * 50, sets the primary key, and adds lookup indexes on KIMLIK_NO and ONKAYIT_SIRANO.
 */
using LanroNix.EntityFrameworkCore.Extensions;
using Microsoft.EntityFrameworkCore;
using Microsoft.EntityFrameworkCore.Metadata.Builders;

namespace Lanronix.SivitCare.Ef.Entities.Maps
{
    internal class BasiYarasiTakipMap : IEntityTypeConfiguration<BasiYarasiTakip>
    {
        public void Configure(EntityTypeBuilder<BasiYarasiTakip> builder)
        {
            // The key column here is SIRA_NO, not ID as in the detail and image tables. Its values
            // are tied through HasSequence to SQ_BASIYARASITAKIP_SIRANO.
            builder.Property(p => p.Id).HasColumnName("SIRA_NO").IsRequired().HasSequence("SQ_BASIYARASITAKIP_SIRANO");
            builder.Property(p => p.OturumKodu).HasColumnName("OTURUM_KODU");
            // The two audit properties have English names but map to ISLEM_YAPAN and KAYIT_TARIHI.
            // Code must use TransactionByUser and TransactionDate to reach them.
            builder.Property(p => p.TransactionByUser).HasColumnName("ISLEM_YAPAN");
            builder.Property(p => p.TransactionDate).HasColumnName("KAYIT_TARIHI");
            builder.Property(p => p.OnkayitId).HasColumnName("ONKAYIT_SIRANO");
            builder.Property(p => p.KimlikNo).HasColumnName("KIMLIK_NO");
            builder.Property(p => p.Bolge).HasColumnName("BOLGE");
            builder.Property(p => p.Evresi).HasColumnName("EVRESI");
            builder.Property(p => p.BitisTarihi).HasColumnName("BITIS_TARIHI");
            builder.Property(p => p.Sonuc).HasColumnName("SONUC");
            builder.Property(p => p.RiskSkoru).HasColumnName("RISK_SKORU");
            builder.Property(p => p.ProtokolNo).HasColumnName("PROTOKOL_NO");
            builder.Property(p => p.SonucTarihi).HasColumnName("SONUC_TARIHI");
            builder.Property(p => p.OlusmaYeri).HasColumnName("OLUSMA_YERI");
            builder.Property(p => p.Degerlendirme).HasColumnName("DEGERLENDIRME");
            builder.Property(p => p.SkalaTuru).HasColumnName("SKALA_TURU");
            builder.Property(p => p.Boyutu).HasColumnName("BOYUTU").HasMaxLength(50);
            builder.Property(p => p.Aciklama).HasColumnName("ACIKLAMA");
            // This map sets no query filter on Deleted, so it is read and written like any other
            // column.
            builder.Property(p => p.Deleted).HasColumnName("DELETED");

            builder.HasKey(p => p.Id).HasName("PK_BASIYARASITAKIP");
            // Both indexes are non-unique, so several rows may share one KimlikNo or one
            // OnkayitId.
            builder.HasIndex(p => p.KimlikNo).HasDatabaseName("INX_BASIYARASITAKIP_KIMLIKNO");
            builder.HasIndex(p => p.OnkayitId).HasDatabaseName("INX_BASIYARASITAKIP_ONKSIRA");

            builder.ToTable("BASI_YARASI_TAKIP");

            return;
        }
    }
}

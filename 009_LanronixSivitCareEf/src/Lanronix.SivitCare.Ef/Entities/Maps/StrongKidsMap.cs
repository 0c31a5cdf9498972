/*
 * Configures StrongKids for the STRONG_KIDS table, with column names, required flags, text caps, a
 * named key and two named indexes. The LanroNix.EntityFrameworkCore.Extensions using supplies
 * HasSequence, which ties the key to a sequence name. Rows are looked up either by OnkayitId or by
 * ProtokolNo together with YatPol, and each lookup has its own index.
 */
using Microsoft.EntityFrameworkCore;
using Microsoft.EntityFrameworkCore.Metadata.Builders;

using LanroNix.EntityFrameworkCore.Extensions;

namespace Lanronix.SivitCare.Ef.Entities.Maps {
    internal class StrongKidsMap : IEntityTypeConfiguration<StrongKids> {
        public void Configure(EntityTypeBuilder<StrongKids> builder) {
           
            // Id is stored in SIRA_NO and tied through HasSequence to the name STRONG_KIDS_ID,
            // which must match the sequence defined in the database.
            builder.Property(p => p.Id).IsRequired().HasColumnName("SIRA_NO").HasSequence<int>("STRONG_KIDS_ID");
            builder.Property(p => p.OnkayitId).IsRequired().HasColumnName("ONKAYIT_SIRANO");
            builder.Property(p => p.ProtokolNo).IsRequired().HasColumnName("PROTOKOL_NO");
            builder.Property(p => p.YatPol).HasMaxLength(1).HasColumnName("YAT_POL");
            builder.Property(p => p.SuankiDurum).HasColumnName("SUANKI_DURUM");
            builder.Property(p => p.DurumStabilMi).HasColumnName("DURUM_STABILMI");
            builder.Property(p => p.DahadaKotulesirMi).HasColumnName("DAHADA_KOTULESIRMI");
            builder.Property(p => p.BesKotulesmeHizlanacakMi).HasColumnName("BES_KOTULESME_HIZLANACAKMI");
            builder.Property(p => p.ToplamSkor).HasColumnName("TOPLAM_SKOR");
            builder.Property(p => p.TransactionDate).HasColumnName("ISLEM_TARIHI");
            builder.Property(p => p.TransactionByUser).HasColumnName("ISLEM_YAPAN");
            builder.Property(p => p.OturumKodu).HasColumnName("OTURUM_KODU");
            builder.Property(p => p.DiyetisyenNotu).HasMaxLength(250).HasColumnName("DIYETISYEN_NOTU");
            builder.Property(p => p.DoktorNotu).HasMaxLength(250).HasColumnName("DOKTOR_NOTU");
            builder.Property(p => p.HemsireNotu).HasMaxLength(250).HasColumnName("HEMSIRE_NOTU");
            builder
                .HasKey(p => p.Id)
                .HasName("PK_STRONG_KIDS");

            builder
                .HasIndex(p => p.OnkayitId)
                .HasDatabaseName("NDX_STRONG_KIDS_ONK");

            // ProtokolNo leads this two-column index, so lookups by ProtokolNo alone or by both
            // columns can use it, while lookups by YatPol alone generally cannot.
            builder
                .HasIndex(p => new { p.ProtokolNo, p.YatPol })
                .HasDatabaseName("NDX_STRONG_KIDS_PRT");

            builder.ToTable("STRONG_KIDS");
        }
    }
}

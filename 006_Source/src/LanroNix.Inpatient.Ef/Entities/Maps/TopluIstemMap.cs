/*
 * Maps the TopluIstem entity onto the TOPLU_ISTEM table through EF Core's fluent API. Each
 * property gets its upper-case column name, and the flags Acil, Kilitli, StokRezerveOlmasin,
 * YatPol and Yazdirildi are capped at one character. Id is bound to SIRA_NO with
 * TOPLU_ISTEM_SIRANO passed to HasSequence. The map declares the primary key and no secondary
 * indexes.
 */
using LanroNix.EntityFrameworkCore.Extensions;
using Microsoft.EntityFrameworkCore;
using Microsoft.EntityFrameworkCore.Metadata.Builders;
using LanroNix.Inpatient.Ef.Entities;

namespace LanroNix.Inpatient.Ef.Entities.Maps
{

    class TopluIstemMap : IEntityTypeConfiguration<TopluIstem>
    {

        public void Configure(EntityTypeBuilder<TopluIstem> builder)
        {

            builder.Property(p => p.Acil).HasColumnName("ACIL").HasMaxLength(1);
            builder.Property(p => p.Durum).HasColumnName("DURUM");
            builder.Property(p => p.EczaneAyniyat).HasColumnName("ECZANE_AYNIYAT");
            // EskiId and OnkayitId map to columns whose names end in SIRANO rather than ID.
            // Hand-written SQL must use ESKI_SIRANO and ONKAYIT_SIRANO.
            builder.Property(p => p.EskiId).HasColumnName("ESKI_SIRANO");
            builder.Property(p => p.IlacGrubu).HasColumnName("ILAC_GRUBU");
            builder.Property(p => p.IstemTarihi).HasColumnName("ISTEM_TARIHI");
            builder.Property(p => p.IstemTuru).HasColumnName("ISTEM_TURU");
            builder.Property(p => p.IstemYapan).HasColumnName("ISTEM_YAPAN");
            builder.Property(p => p.IsteyenDoktor).HasColumnName("ISTEYEN_DOKTOR");
            builder.Property(p => p.KarsilamaTarihi).HasColumnName("KARSILAMA_TARIHI");
            builder.Property(p => p.Karsilayan).HasColumnName("KARSILAYAN");
            builder.Property(p => p.Kilitleyen).HasColumnName("KILITLEYEN");
            builder.Property(p => p.Kilitli).HasColumnName("KILITLI").HasMaxLength(1);
            builder.Property(p => p.OnkayitId).HasColumnName("ONKAYIT_SIRANO");
            builder.Property(p => p.OturumKodu).HasColumnName("OTURUM_KODU");
            builder.Property(p => p.ProtokolNo).HasColumnName("PROTOKOL_NO");
            builder.Property(p => p.Servis).HasColumnName("SERVIS");
            builder.Property(p => p.ServisUrunGeldiOnayi).HasColumnName("SERVIS_URUN_GELDI_ONAYI");
            // Id is the only property marked IsRequired, so the other columns follow the
            // nullability of their CLR types.
            builder.Property(p => p.Id).HasColumnName("SIRA_NO").IsRequired().HasSequence("TOPLU_ISTEM_SIRANO");
            builder.Property(p => p.StokKodu).HasColumnName("STOK_KODU");
            builder.Property(p => p.StokRezerveOlmasin).HasColumnName("STOK_REZERVE_OLMASIN").HasMaxLength(1);
            builder.Property(p => p.UrunCikisGenelNo).HasColumnName("URUN_CIKIS_GENEL_NO");
            builder.Property(p => p.YatPol).HasColumnName("YAT_POL").HasMaxLength(1);
            builder.Property(p => p.Yazdirildi).HasColumnName("YAZDIRILDI").HasMaxLength(1);
            builder.Property(p => p.YazdirmaPartiNo).HasColumnName("YAZDIRMA_PARTI_NO");

            // Primary Key
            builder.HasKey(p => p.Id).HasName("PK_TOPLUISTEM");

            // ToTable sets the table name for the whole entity. Placing it after the column
            // mappings does not matter, because EF Core builds the model from all the recorded
            // calls together.
            builder.ToTable("TOPLU_ISTEM");
        }
    }
}

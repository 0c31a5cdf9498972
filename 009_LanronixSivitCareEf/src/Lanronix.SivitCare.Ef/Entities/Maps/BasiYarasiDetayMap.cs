/*
 * Maps BasiYarasiDetay onto BASI_YARASI_DETAY. It renames properties to columns, marks the
 * identity, TakipId and first audit pair as required, and names the primary key constraint.
 */
using LanroNix.EntityFrameworkCore.Extensions;
using Microsoft.EntityFrameworkCore;
using Microsoft.EntityFrameworkCore.Metadata.Builders;

namespace Lanronix.SivitCare.Ef.Entities.Maps
{
    internal class BasiYarasiDetayMap : IEntityTypeConfiguration<BasiYarasiDetay>
    {
        public void Configure(EntityTypeBuilder<BasiYarasiDetay> builder)
        {
            // Id gets its values through HasSequence with BASI_YARASI_DETAY_SEQ, and every row
            // must have one.
            builder.Property(p => p.Id).HasColumnName("ID").IsRequired().HasSequence("BASI_YARASI_DETAY_SEQ");
            // TakipId is a plain required column; this map sets up no relationship or foreign key
            // for it.
            builder.Property(p => p.TakipId).HasColumnName("TAKIP_ID").IsRequired();
            builder.Property(p => p.Sonuc).HasColumnName("SONUC");
            builder.Property(p => p.Degerlendirme).HasColumnName("DEGERLENDIRME");
            builder.Property(p => p.En).HasColumnName("EN");
            builder.Property(p => p.Boy).HasColumnName("BOY");
            builder.Property(p => p.Aciklama).HasColumnName("ACIKLAMA").HasMaxLength(4000);
            builder.Property(p => p.KayitTarihi).HasColumnName("KAYIT_TARIHI").IsRequired();
            builder.Property(p => p.KayitEden).HasColumnName("KAYIT_EDEN").IsRequired();
            // From here on, property and column names differ, for example TedaviYontemi is stored
            // in UYGULANAN_TEDAVI_YONTEMI. LINQ queries use the property names, and raw SQL uses
            // the column names.
            builder.Property(p => p.TedaviYontemi).HasColumnName("UYGULANAN_TEDAVI_YONTEMI");
            builder.Property(p => p.RiskFaktorleri).HasColumnName("RISK_FAKTORLERI");
            builder.Property(p => p.DegerlendirmeNotu).HasColumnName("YARA_BAKIM_DEGER_NOTU");
            // Unlike KayitTarihi and KayitEden, this second date and recorder pair is not marked
            // required, so it may stay empty.
            builder.Property(p => p.DegerlendirmeKayitTarihi).HasColumnName("YARA_BAKIM_DEGER_TARIHI");
            builder.Property(p => p.DegerlendirmeKayitEden).HasColumnName("YARA_BAKIM_KAYITEDEN");
            builder.Property(p => p.RiskSkoru).HasColumnName("RISK_SKORU");
            builder.Property(p => p.SkalaTuru).HasColumnName("SKALA_TURU");

            builder.HasKey(p => p.Id).HasName("SYS_C00603407");

            builder.ToTable("BASI_YARASI_DETAY");

            return;
        }
    }
}

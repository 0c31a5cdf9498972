/*
 * Maps DytSabitler onto the DYT_SABITLER table, giving every property a column name and giving
 * only two of them a length limit. Unlike the other maps, it sets no sequence, no required flag
 * and no key. It also does not import the LanroNix extensions namespace, since none of its calls
 * need it.
 */
using Microsoft.EntityFrameworkCore;
using Microsoft.EntityFrameworkCore.Metadata.Builders;

namespace Lanronix.SivitCare.Ef.Entities.Maps
{
    /// <summary>
    /// Dyt sabitler tablosu map :D :D
    /// </summary>
    internal class DytSabitlerMap : IEntityTypeConfiguration<DytSabitler>
    {
        public void Configure(EntityTypeBuilder<DytSabitler> builder)
        {
            // No key is configured here. Unless one is set elsewhere, EF Core's convention picks
            // the property named Id as the key, and the key constraint keeps its default name.
            builder.Property(p => p.Id)
                .HasColumnName("SIRA_NO");
            builder.Property(p => p.Kdvoran)
                .HasColumnName("KDVORAN");
            builder.Property(p => p.Hazineoran)
                .HasColumnName("HAZINEORAN");
            builder.Property(p => p.Shceoran)
                .HasColumnName("SHCEORAN");
            builder.Property(p => p.Merkezoran)
                .HasColumnName("MERKEZORAN");
            // FaturaSeri and AlerjiKontrolDevrede are the only columns here with a length limit,
            // and all the others take their type and nullability from the entity properties.
            builder.Property(p => p.FaturaSeri)
                .HasColumnName("FATURA_SERI")
                .HasMaxLength(2);
            builder.Property(p => p.FaturaNo)
                .HasColumnName("FATURA_NO");
            builder.Property(p => p.RefakatBeslenmeTuru)
                .HasColumnName("REFAKAT_BESLENME_TURU");
            // Each of these settings is mapped by name only. EF Core sends the column names
            // exactly as written, so they must match the database spelling character for
            // character.
            builder.Property(p => p.YemekVeririkenRasyonZorunlu)
                .HasColumnName("YEMEK_VERIRIKEN_RASYON_ZORUNLU");
            builder.Property(p => p.TumRasyonaBesSekliZorunlu)
                .HasColumnName("TUM_RASYONA_BES_SEKLI_ZORUNLU");
            builder.Property(p => p.YemekVerilirkenOgunZorunlu)
                .HasColumnName("YEMEK_VERILIRKEN_OGUN_ZORUNLU");
            builder.Property(p => p.EskiYemekYiyenleriDuzenle)
                .HasColumnName("ESKI_YEMEK_YIYENLERI_DUZENLE");
            builder.Property(p => p.YemekYiyenIptalEdilemez)
                .HasColumnName("YEMEK_YIYEN_IPTAL_EDILEMEZ");
            builder.Property(p => p.HastayiButonIleKabulEt)
                .HasColumnName("HASTAYI_BUTON_ILE_KABUL_ET");
            builder.Property(p => p.TaburcuHazHastalarListede)
                .HasColumnName("TABURCU_HAZ_HASTALAR_LISTEDE");
            builder.Property(p => p.DiyetRandevuYonSure)
                .HasColumnName("DIYET_RANDEVU_YON_SURE");
            builder.Property(p => p.SabitKurumId)
                .HasColumnName("SABIT_KURUM_ID");
            builder.Property(p => p.AlerjiKontrolDevrede)
                .HasColumnName("ALERJI_KONTROL_DEVREDE")
                .HasMaxLength(1);
            builder.Property(p => p.IlkServiseGoreRasyonAl)
                .HasColumnName("ILK_SERVISE_GORE_RASYON_AL");
            builder.Property(p => p.RasyonPaketOguneGoreGetir)
                .HasColumnName("RASYON_PAKET_OGUNE_GORE_GETIR");
            builder.Property(p => p.OgunuOlmayanaRasyonVerme)
                .HasColumnName("OGUNU_OLMAYANA_RASYON_VERME");
            builder.Property(p => p.RasyondaTumPerAktif)
                .HasColumnName("RASYONDA_TUM_PER_AKTIF");

            builder.ToTable("DYT_SABITLER");
        }
    }
}

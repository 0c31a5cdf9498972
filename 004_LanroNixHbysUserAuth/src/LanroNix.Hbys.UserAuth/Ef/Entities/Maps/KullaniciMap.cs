/*
 * Maps Kullanici onto the KULLANICILAR table. Each property gets an explicit upper-case column
 * name, and most string properties are capped at one character. Id becomes the key fed by a named
 * sequence, and SabitKurumId gets a non-unique index. UserAuthContext calls Configure while it
 * builds its model; the calls inside only record settings on the builder, so their order here has
 * no effect on the result.
 */
using LanroNix.EntityFrameworkCore.Extensions;
using Microsoft.EntityFrameworkCore;
using Microsoft.EntityFrameworkCore.Metadata.Builders;

#nullable disable

namespace LanroNix.Hbys.UserAuth.Ef.Entities.Maps
{
    internal class KullaniciMap : IEntityTypeConfiguration<Kullanici>
    {
        public void Configure(EntityTypeBuilder<Kullanici> builder)
        {
            // IsRequired makes the column non-null. HasSequence, from
            // LanroNix.EntityFrameworkCore.Extensions, names the KULLANICILAR_SIRANO sequence that
            // UserAuthContext declares with start 1 and step 1, so both names must stay identical.
            builder.Property(p => p.Id).HasColumnName("SIRA_NO").IsRequired().HasSequence("KULLANICILAR_SIRANO");

            builder.Property(p => p.SabitKurumId).HasColumnName("SABIT_KURUM_ID");

            builder.Property(p => p.CalismaSaatiKontrol).HasColumnName("CALISMA_SAATI_KONTROL");

            // HasMaxLength(1) sets the column size. EF Core does not check the length before
            // saving, so a longer value is left to the database to refuse or handle.
            builder.Property(p => p.DogumhaneModulu).HasColumnName("DOGUMHANE_MODULU").HasMaxLength(1);

            builder.Property(p => p.DosyaKurumDegistirme).HasColumnName("DOSYA_KURUM_DEGISTIRME").HasMaxLength(1);

            builder.Property(p => p.Dosyahizmetincelemeyetki).HasColumnName("DOSYAHIZMETINCELEMEYETKI");

            builder.Property(p => p.DosyaicerigiGorebilsin).HasColumnName("DOSYAICERIGI_GOREBILSIN").HasMaxLength(1);

            builder.Property(p => p.EczanedenIstemYapma).HasColumnName("ECZANEDEN_ISTEM_YAPMA").HasMaxLength(1);

            builder.Property(p => p.EngellemeNotuKaldirabilir).HasColumnName("ENGELLEME_NOTU_KALDIRABILIR").HasMaxLength(1);

            builder.Property(p => p.GizliDosyaGorebilir).HasColumnName("GIZLI_DOSYA_GOREBILIR").HasMaxLength(1);

            builder.Property(p => p.GizliHastaGorebilir).HasColumnName("GIZLI_HASTA_GOREBILIR").HasMaxLength(1);

            builder.Property(p => p.Hastafotodegistirebilsin).HasColumnName("HASTAFOTODEGISTIREBILSIN").HasMaxLength(1);

            builder.Property(p => p.HizmetDoktorDegistir).HasColumnName("HIZMET_DOKTOR_DEGISTIR").HasMaxLength(1);

            builder.Property(p => p.LanronixMenu).HasColumnName("LANRONIX_MENU");

            builder.Property(p => p.KisitliKullanici).HasColumnName("KISITLI_KULLANICI").HasMaxLength(1);

            // No precision or scale is configured, so the provider's default decimal mapping
            // applies.
            builder.Property(p => p.LabYetkiler).HasColumnName("LAB_YETKILER");

            builder.Property(p => p.Labrontsonucugorme).HasColumnName("LABRONTSONUCUGORME");

            builder.Property(p => p.MesaiTuruDegistirebilir).HasColumnName("MESAI_TURU_DEGISTIREBILIR").HasMaxLength(1);

            builder.Property(p => p.ModulAcabilmeAdedi).HasColumnName("MODUL_ACABILME_ADEDI");

            builder.Property(p => p.PDosyaGorme).HasColumnName("P_DOSYA_GORME").HasMaxLength(1);

            builder.Property(p => p.PFiyatDegistirme).HasColumnName("P_FIYAT_DEGISTIRME").HasMaxLength(1);

            builder.Property(p => p.PolDosyasiAcma).HasColumnName("POL_DOSYASI_ACMA").HasMaxLength(1);

            builder.Property(p => p.PolserAyarYetki).HasColumnName("POLSER_AYAR_YETKI");

            builder.Property(p => p.PolserDspuanGor).HasColumnName("POLSER_DSPUAN_GOR").HasMaxLength(1);

            // The one string column allowed more than a single character: up to 80.
            builder.Property(p => p.StokDepono).HasColumnName("STOK_DEPONO").HasMaxLength(80);

            builder.Property(p => p.Stokislemleriyetki).HasColumnName("STOKISLEMLERIYETKI");

            builder.Property(p => p.StoktanIlacIsleme).HasColumnName("STOKTAN_ILAC_ISLEME").HasMaxLength(1);

            builder.Property(p => p.TaburcuIptalYapamaz).HasColumnName("TABURCU_IPTAL_YAPAMAZ").HasMaxLength(1);

            builder.Property(p => p.TedaviSurdurBitir).HasColumnName("TEDAVI_SURDUR_BITIR").HasMaxLength(1);

            builder.Property(p => p.TopEkle).HasColumnName("TOP_EKLE").HasMaxLength(1);

            builder.Property(p => p.Turu).HasColumnName("TURU");

            builder.Property(p => p.YatisAcma).HasColumnName("YATIS_ACMA").HasMaxLength(1);

            builder.Property(p => p.Yenidosyakaydiacmaturyetki).HasColumnName("YENIDOSYAKAYDIACMATURYETKI");

            builder.Property(p => p.Yenidosyakaydiacmayetki).HasColumnName("YENIDOSYAKAYDIACMAYETKI");

            builder.Property(p => p.YonetimModulu).HasColumnName("YONETIM_MODULU").HasMaxLength(1);

            // Id would be picked as the key by EF Core convention anyway; this line states it
            // explicitly.
            builder.HasKey(p => p.Id);
            // The index is non-unique, so many users may share one SabitKurumId, including null.
            builder.HasIndex(p => p.SabitKurumId);
            // Without ToTable, EF Core would name the table after the DbSet, Kullanicilar.
            builder.ToTable("KULLANICILAR");
        }
    }
}

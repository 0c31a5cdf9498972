/*
 * Maps the KullaniciYetkiTanimlari entity onto the KULLANICI_YETKI_TANIMLARI table for Entity
 * Framework Core, binding each property to an upper-case column by explicit name. EF Core calls
 * Configure while it builds the model. The property, key and table calls only record metadata, so
 * their order inside the method does not change the result. The Id property is both the primary
 * key and the KULLANICI_KODU column, and a small set of columns is capped at one character.
 */
using LanroNix.Model;
using Microsoft.EntityFrameworkCore;
using Microsoft.EntityFrameworkCore.Metadata.Builders;

namespace LanroNix.Inpatient.Ef.Entities.Maps
{
    /// <summary>
    /// Declared without an access modifier, so the class is internal to this assembly; it holds no
    /// state and only hands EF Core the mapping through Configure.
    /// </summary>
    class KullaniciYetkiTanimlariMap : IEntityTypeConfiguration<KullaniciYetkiTanimlari>
    {
        /// <summary>
        /// Each call on the builder changes the model EF Core uses to generate SQL for this entity,
        /// so a renamed or dropped mapping changes the statements the program emits against the
        /// table.
        /// </summary>
        public void Configure(EntityTypeBuilder<KullaniciYetkiTanimlari> builder)
        {
            // Id is stored in KULLANICI_KODU and marked required; because the same property is
            // made the key at the end of the method, EF Core would treat it as non-nullable even
            // without IsRequired.
            builder.Property(p => p.Id).HasColumnName("KULLANICI_KODU").IsRequired();
            // Properties mapped with only a column name keep EF Core's conventions for nullability
            // and size, which come from their CLR type; for example, a nullable property here maps
            // to a nullable column.
            builder.Property(p => p.AdliVakaFormuYetki).HasColumnName("ADLI_VAKA_FORMU_YETKI");
            builder.Property(p => p.AmeliyatRandevuIptal).HasColumnName("AMELIYAT_RANDEVU_IPTAL");
            // HasMaxLength(1) limits this column to one element, which is one character for a
            // string property, so a two-character value would exceed what the model declares; the
            // same cap recurs on the other one-character columns in this method.
            builder.Property(p => p.AmlytNotMdhlEdblr).HasColumnName("AMLYT_NOT_MDHL_EDBLR").HasMaxLength(1);
            builder.Property(p => p.AnamnezYetki).HasColumnName("ANAMNEZ_YETKI");
            builder.Property(p => p.AndroidDoktorYetki).HasColumnName("ANDROID_DOKTOR_YETKI");
            builder.Property(p => p.AndroidHemsireYetki).HasColumnName("ANDROID_HEMSIRE_YETKI");
            builder.Property(p => p.AracTakipYetkiliKul).HasColumnName("ARAC_TAKIP_YETKILI_KUL").HasMaxLength(1);
            builder.Property(p => p.AudlogYetki).HasColumnName("AUDLOG_YETKI");
            builder.Property(p => p.BilimselCalismaKulTuru).HasColumnName("BILIMSEL_CALISMA_KUL_TURU").HasMaxLength(1);
            builder.Property(p => p.CalismaCetveliOnay).HasColumnName("CALISMA_CETVELI_ONAY");
            builder.Property(p => p.DijiMemoYetki).HasColumnName("DIJI_MEMO_YETKI");
            // Some column names, such as DOSYAGORMEYETKI, run words together without underscores,
            // so no naming convention could derive them from the property name and they must stay
            // written out.
            builder.Property(p => p.Dosyagormeyetki).HasColumnName("DOSYAGORMEYETKI");
            builder.Property(p => p.Dosyamudahaleyetki).HasColumnName("DOSYAMUDAHALEYETKI");
            builder.Property(p => p.EDogumRaporYetki).HasColumnName("E_DOGUM_RAPOR_YETKI");
            builder.Property(p => p.ESporcuRaporYetki).HasColumnName("E_SPORCU_RAPOR_YETKI");
            builder.Property(p => p.EczUrunKartiYetki).HasColumnName("ECZ_URUN_KARTI_YETKI");
            builder.Property(p => p.EfaturaYetki).HasColumnName("EFATURA_YETKI");
            builder.Property(p => p.EpikrizYazdirir).HasColumnName("EPIKRIZ_YAZDIRIR").HasMaxLength(1);
            builder.Property(p => p.EpikrizYetki).HasColumnName("EPIKRIZ_YETKI");
            builder.Property(p => p.EreceteYetki).HasColumnName("ERECETE_YETKI");
            builder.Property(p => p.GeriyeDonukEfaturaarsivKes).HasColumnName("GERIYE_DONUK_EFATURAARSIV_KES").HasMaxLength(1);
            builder.Property(p => p.Hastaraporduzenlemmeyetki).HasColumnName("HASTARAPORDUZENLEMMEYETKI");
            builder.Property(p => p.Hastaraporgormeyetki).HasColumnName("HASTARAPORGORMEYETKI");
            builder.Property(p => p.Hastaraporsilmeyetki).HasColumnName("HASTARAPORSILMEYETKI");
            builder.Property(p => p.Hizmetmudahaleyetki).HasColumnName("HIZMETMUDAHALEYETKI");
            builder.Property(p => p.HsbPlanYetki).HasColumnName("HSB_PLAN_YETKI");
            builder.Property(p => p.IcGuvenlikPersonelKaydi).HasColumnName("IC_GUVENLIK_PERSONEL_KAYDI");
            builder.Property(p => p.IlacIslServisSecebilir).HasColumnName("ILAC_ISL_SERVIS_SECEBILIR").HasMaxLength(1);
            builder.Property(p => p.KanBankasiYetki).HasColumnName("KAN_BANKASI_YETKI");
            builder.Property(p => p.KanGrubuYetki).HasColumnName("KAN_GRUBU_YETKI");
            builder.Property(p => p.Kimlikmudahaleyetki).HasColumnName("KIMLIKMUDAHALEYETKI");
            builder.Property(p => p.KonsulteIslemYetki).HasColumnName("KONSULTE_ISLEM_YETKI");
            builder.Property(p => p.LabDenetimliYapmaYetki).HasColumnName("LAB_DENETIMLI_YAPMA_YETKI");
            builder.Property(p => p.LbysGrafikler).HasColumnName("LBYS_GRAFIKLER");
            builder.Property(p => p.LbysLabIslemleri).HasColumnName("LBYS_LAB_ISLEMLERI");
            builder.Property(p => p.LbysRaporlar).HasColumnName("LBYS_RAPORLAR");
            builder.Property(p => p.LbysTanimlamalar).HasColumnName("LBYS_TANIMLAMALAR");
            builder.Property(p => p.LbysWeb).HasColumnName("LBYS_WEB");
            builder.Property(p => p.MamaOnayi).HasColumnName("MAMA_ONAYI");
            builder.Property(p => p.MedulaYetki).HasColumnName("MEDULA_YETKI");
            builder.Property(p => p.MesajlasmaYetki).HasColumnName("MESAJLASMA_YETKI");
            builder.Property(p => p.MhrsCetvelYetki).HasColumnName("MHRS_CETVEL_YETKI");
            builder.Property(p => p.MhrsHastaRandevu).HasColumnName("MHRS_HASTA_RANDEVU");
            builder.Property(p => p.MhrsHastaRandevuYetki).HasColumnName("MHRS_HASTA_RANDEVU_YETKI");
            builder.Property(p => p.MhrsIstisnaYetki).HasColumnName("MHRS_ISTISNA_YETKI");
            builder.Property(p => p.MlzIstemMlzEkleyebilir).HasColumnName("MLZ_ISTEM_MLZ_EKLEYEBILIR").HasMaxLength(1);
            builder.Property(p => p.ModulGirisKontrol).HasColumnName("MODUL_GIRIS_KONTROL");
            builder.Property(p => p.Odayetkileri).HasColumnName("ODAYETKILERI");
            builder.Property(p => p.OrderTedaviList).HasColumnName("ORDER_TEDAVI_LIST");
            builder.Property(p => p.OrderUygulamaIslemYetki).HasColumnName("ORDER_UYGULAMA_ISLEM_YETKI");
            builder.Property(p => p.OrderYetki).HasColumnName("ORDER_YETKI");
            builder.Property(p => p.Orderislemleriyetki).HasColumnName("ORDERISLEMLERIYETKI");
            builder.Property(p => p.RandevuMudahaleYetki).HasColumnName("RANDEVU_MUDAHALE_YETKI");
            builder.Property(p => p.RaporIcinKararGir).HasColumnName("RAPOR_ICIN_KARAR_GIR");
            builder.Property(p => p.RezervedenDusurme).HasColumnName("REZERVEDEN_DUSURME");
            builder.Property(p => p.SevkYetki).HasColumnName("SEVK_YETKI");
            builder.Property(p => p.TaburculariGoremez).HasColumnName("TABURCULARI_GOREMEZ");
            builder.Property(p => p.TaniIslemYetki).HasColumnName("TANI_ISLEM_YETKI");
            builder.Property(p => p.TedaviDuzenleme).HasColumnName("TEDAVI_DUZENLEME");
            // Unlike most columns ending in YETKI, this one carries a one-character cap, so the
            // length rule cannot be inferred from a column's suffix.
            builder.Property(p => p.TedaviHizmetIslemYetki).HasColumnName("TEDAVI_HIZMET_ISLEM_YETKI").HasMaxLength(1);
            builder.Property(p => p.TedaviRaporTani).HasColumnName("TEDAVI_RAPOR_TANI");
            builder.Property(p => p.TedaviUygulamaButton).HasColumnName("TEDAVI_UYGULAMA_BUTTON");
            builder.Property(p => p.TedaviYp).HasColumnName("TEDAVI_YP");
            builder.Property(p => p.TelefonTakipTanimYetkisi).HasColumnName("TELEFON_TAKIP_TANIM_YETKISI");
            builder.Property(p => p.TibbiAtikYetki).HasColumnName("TIBBI_ATIK_YETKI");
            builder.Property(p => p.TopluTetkikYetki).HasColumnName("TOPLU_TETKIK_YETKI");
            builder.Property(p => p.Tpnyetki).HasColumnName("TPNYETKI");
            builder.Property(p => p.TrsmFormYetki).HasColumnName("TRSM_FORM_YETKI");
            builder.Property(p => p.TsoYetki).HasColumnName("TSO_YETKI");
            builder.Property(p => p.TumKonstGor).HasColumnName("TUM_KONST_GOR");
            builder.Property(p => p.UcretTakipYetki).HasColumnName("UCRET_TAKIP_YETKI");
            builder.Property(p => p.VentilatorYetki).HasColumnName("VENTILATOR_YETKI");
            builder.Property(p => p.YatisPlanlamaYetki).HasColumnName("YATIS_PLANLAMA_YETKI");

            // Makes Id the primary key and fixes the constraint name, so generated schema uses
            // PK_KULLANICIYETKITANIMLARI instead of the name EF Core would build by convention.
            builder.HasKey(p => p.Id).HasName("PK_KULLANICIYETKITANIMLARI");
            // Without ToTable, EF Core would name the table after the DbSet property or entity
            // class rather than KULLANICI_YETKI_TANIMLARI.
            builder.ToTable("KULLANICI_YETKI_TANIMLARI");
        }
    }
}

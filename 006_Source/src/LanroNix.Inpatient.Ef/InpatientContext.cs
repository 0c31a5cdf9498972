/*
 * Builds the inpatient Entity Framework Core context. The constructor hands its options to
 * RaldezaDbContext. OnModelCreating adds a fixed list of integer database sequences to the model
 * after the base configuration runs. The DbSet properties expose each entity type for querying and
 * saving. PostgreDbSetSession stands apart from model building: it opens the connection and sets
 * per-session values, so only commands that run afterwards on that same open connection see them.
 * On any database type other than Postgre it does nothing, so callers can invoke it whatever the
 * provider.
 */
using System;
using System.Data.Common;
using LanroNix.EntityFrameworkCore.Abstractions;
using LanroNix.EntityFrameworkCore.Extensions;
using LanroNix.Inpatient.Ef.Entities;
using LanroNix.Model.Enums;
using Microsoft.EntityFrameworkCore;
using Microsoft.Extensions.DependencyInjection;
using Microsoft.Extensions.Logging;
using Microsoft.Extensions.Logging.Abstractions;

namespace LanroNix.Inpatient.Ef
{
    /// <summary>
    /// Derives from RaldezaDbContext. OnModelCreating keeps the base configuration by calling the
    /// base first. The database type test in PostgreDbSetSession comes from the
    /// GetRaldezaDatabaseType extension on the Database facade.
    /// </summary>
    public class InpatientContext : RaldezaDbContext
    {
        
        /// <summary>
        /// Takes the non-generic DbContextOptions, so any options instance, including
        /// DbContextOptions&lt;InpatientContext&gt;, can be passed in. No settings are added here;
        /// provider and connection come entirely from the caller's options.
        /// </summary>
        public InpatientContext(DbContextOptions options) : base(options)
        {

        }
        /// <summary>
        /// Writes four custom PostgreSQL session settings from the arguments in a single command.
        /// The connection is left open afterwards, so later queries through this context run in the
        /// session that holds them.
        /// </summary>
        public void PostgreDbSetSession(int aSessionId, int aModuleCode, string aUserName, int aSabitKurumId)
        {
            // The if governs the whole using block. For any other database type no command is
            // created, and the connection is not opened or touched.
            if (Database.GetRaldezaDatabaseType() == RaldezaDatabaseType.Postgre)
                using (DbCommand cmd = Database.GetDbConnection().CreateCommand())
                {
                    // Doubling every single quote keeps the user name inside its quoted literal in
                    // the SQL text; a null name interpolates as nothing and yields ''. The other
                    // three arguments are ints, so they are written as bare digits.
                    string safeUserName = aUserName?.Replace("'", "''");
                    // Four SET SESSION statements share one command text, joined by semicolons;
                    // the setting names contain a dot, hence the double-quoted identifiers. With
                    // aSessionId 42, aModuleCode 7, aUserName ab'c and aSabitKurumId 3, the text
                    // reads CLIENT_IDENTIFIER = 42, MODULE_NAME = '7', ACTION_NAME = 'ab''c',
                    // CLIENT_INFO = 3. The module code is quoted as text, while the session and
                    // institution ids stay unquoted numbers.
                    cmd.CommandText = $"set session \"USERENV.CLIENT_IDENTIFIER\" = {aSessionId} ;"
                     + $"set session \"USERENV.MODULE_NAME\" = '{aModuleCode}' ;"
                     + $"set session \"USERENV.ACTION_NAME\" = '{safeUserName}' ;"
                     + $"set session \"USERENV.CLIENT_INFO\" = {aSabitKurumId} ";
                    // The command was created from the context's connection before that connection
                    // was opened, and ExecuteNonQuery needs it open, so this call must come first.
                    // OpenConnection keeps the connection open until CloseConnection is called or
                    // the context is disposed. That keeps these session values in place for the
                    // context's later queries. If EF opened and closed the connection per query
                    // instead, later commands could run in a session without them.
                    Database.OpenConnection();
                    // Runs all four statements in one round trip. A database error propagates to
                    // the caller. The using block disposes the command either way, but the
                    // connection stays open.
                    cmd.ExecuteNonQuery();
                }
        }
        
        /// <summary>
        /// Runs when EF builds the model, which is normally done once per context type and cached
        /// rather than repeated per instance. Changes here therefore affect every InpatientContext.
        /// </summary>
        protected override void OnModelCreating(ModelBuilder modelBuilder)
        {
            // The base call comes first so that whatever RaldezaDbContext configures is in the
            // model before the sequences are added.
            base.OnModelCreating(modelBuilder);
            // Each declaration adds an int-typed sequence whose first value is 1 and whose next is
            // 2, and so on. This method only declares the sequences in the model, where migrations
            // can create them; it ties none of them to an entity key or a column default.
            modelBuilder.HasSequence<int>("CALISTIGI_SERVIS_SIRANO").StartsAt(1).IncrementsBy(1);
            modelBuilder.HasSequence<int>("KONSULTE_ENGELLI_BRANSLAR_ID").StartsAt(1).IncrementsBy(1);
            modelBuilder.HasSequence<int>("ECZ_URUN_SERVIS_YASAKLAMA_ID").StartsAt(1).IncrementsBy(1);
            modelBuilder.HasSequence<int>("ECZ_URUN_IMHA_SIRANO").StartsAt(1).IncrementsBy(1);
            modelBuilder.HasSequence<int>("TABELA_SABLON_ORDER_ID").StartsAt(1).IncrementsBy(1);
            modelBuilder.HasSequence<int>("TABELA_SABLON_ISLEM_ID").StartsAt(1).IncrementsBy(1);
            modelBuilder.HasSequence<int>("TABELA_SABLON_ID").StartsAt(1).IncrementsBy(1);
            modelBuilder.HasSequence<int>("SERVIS_STOK_FIS_SIRANO").StartsAt(1).IncrementsBy(1);
            modelBuilder.HasSequence<int>("ORDER_UYGULAMA_BILGI_ID").StartsAt(1).IncrementsBy(1);
            modelBuilder.HasSequence<int>("TABELA_HIZMETLER_ID").StartsAt(1).IncrementsBy(1);
            modelBuilder.HasSequence<int>("TABELA_SABLON_ID").StartsAt(1).IncrementsBy(1);
            modelBuilder.HasSequence<int>("TABELA_ORDER_ID").StartsAt(1).IncrementsBy(1);
            modelBuilder.HasSequence<int>("TABELA_ISLEMLER_ID").StartsAt(1).IncrementsBy(1);
            modelBuilder.HasSequence<int>("TABELA_ID").StartsAt(1).IncrementsBy(1);
            modelBuilder.HasSequence<int>("EHU_GEREKCE_ID").StartsAt(1).IncrementsBy(1);
            modelBuilder.HasSequence<int>("KONSULTE_BILGI_SIRANO").StartsAt(1).IncrementsBy(1);
            modelBuilder.HasSequence<int>("ORDER_SABLON_DETAY_ID").StartsAt(1).IncrementsBy(1);
            modelBuilder.HasSequence<int>("ORDER_SABLON_ID").StartsAt(1).IncrementsBy(1);
            modelBuilder.HasSequence<int>("TANIMLAMALAR_SIRANO").StartsAt(1).IncrementsBy(1);
            modelBuilder.HasSequence<int>("ECZ_URUN_DOZ_BILGISI_ID").StartsAt(1).IncrementsBy(1);
            modelBuilder.HasSequence<int>("PER_TATILLER_SIRANO").StartsAt(1).IncrementsBy(1);
            modelBuilder.HasSequence<int>("KALEMGRUP_SIRANO").StartsAt(1).IncrementsBy(1);
            modelBuilder.HasSequence<int>("KALEM_SIRANO").StartsAt(1).IncrementsBy(1);
            modelBuilder.HasSequence<int>("SERVIS_YETKI_SIRANO").StartsAt(1).IncrementsBy(1);
            modelBuilder.HasSequence<int>("ILAC_BESIN_ETKILESIM_SIRANO").StartsAt(1).IncrementsBy(1);
            modelBuilder.HasSequence<int>("ILAC_ALERJI_ID").StartsAt(1).IncrementsBy(1);
            modelBuilder.HasSequence<int>("ETKIN_MADDE_ALERJI_ID").StartsAt(1).IncrementsBy(1);
            modelBuilder.HasSequence<int>("ECZ_URUN_BASKAKURUM_SIRANO").StartsAt(1).IncrementsBy(1);
            modelBuilder.HasSequence<int>("ECZ_GENELGIRIS_NO").StartsAt(1).IncrementsBy(1);
            modelBuilder.HasSequence<int>("EHU_ONAY_TAKIP_SIRANO").StartsAt(1).IncrementsBy(1);
            modelBuilder.HasSequence<int>("TANI_ONTANI_SIRANO").StartsAt(1).IncrementsBy(1);
            modelBuilder.HasSequence<int>("ICD_10_SIRANO").StartsAt(1).IncrementsBy(1);
            modelBuilder.HasSequence<int>("ECZ_URUN_ICD10_ID").StartsAt(1).IncrementsBy(1);
            modelBuilder.HasSequence<int>("YATANDIYETTAKIP_SIRANO").StartsAt(1).IncrementsBy(1);
            modelBuilder.HasSequence<int>("ECZ_IHALE_URUN_TANIMLARI_ID").StartsAt(1).IncrementsBy(1);
            modelBuilder.HasSequence<int>("TOPLU_ISTEM_AYRINTI_SIRANO").StartsAt(1).IncrementsBy(1);
            modelBuilder.HasSequence<int>("ATC_SIRANO").StartsAt(1).IncrementsBy(1);
            modelBuilder.HasSequence<int>("ECZ_DEPO_SIRA").StartsAt(1).IncrementsBy(1);
            modelBuilder.HasSequence<int>("KIMLIK_NO").StartsAt(1).IncrementsBy(1);
            modelBuilder.HasSequence<int>("MUADIL_SIRANO").StartsAt(1).IncrementsBy(1);
            modelBuilder.HasSequence<int>("ECZ_URUN_GIRIS_NO").StartsAt(1).IncrementsBy(1);
            modelBuilder.HasSequence<int>("YUKLENEN_SIRANO").StartsAt(1).IncrementsBy(1);
            modelBuilder.HasSequence<int>("ECZ_URUN_CIKIS_NO").StartsAt(1).IncrementsBy(1);
            modelBuilder.HasSequence<int>("SERVIS_SIRANO").StartsAt(1).IncrementsBy(1);
            modelBuilder.HasSequence<int>("DOKTORBEKLEYENONAYLAR_SIRANO").StartsAt(1).IncrementsBy(1);
            modelBuilder.HasSequence<int>("ECZ_GECIMSIZ_ILAC_NO").StartsAt(1).IncrementsBy(1);
            modelBuilder.HasSequence<int>("RECETE_AYRINTI_ONAY_ID").StartsAt(1).IncrementsBy(1);
            modelBuilder.HasSequence<int>("TOPLU_ISTEM_SIRANO").StartsAt(1).IncrementsBy(1);
            modelBuilder.HasSequence<int>("STOKYETKI_SIRANO").StartsAt(1).IncrementsBy(1);
            modelBuilder.HasSequence<int>("SERVISSTOK_SIRANO").StartsAt(1).IncrementsBy(1);
            modelBuilder.HasSequence<int>("STOKTAKIP_SIRANO").StartsAt(1).IncrementsBy(1);
            modelBuilder.HasSequence<int>("ORDER_UYGULAMA_HAREKET_ID").StartsAt(1).IncrementsBy(1);
            modelBuilder.HasSequence<int>("SERVIS_STOK_GIRIS_CIKIS_NO").StartsAt(1).IncrementsBy(1);
            modelBuilder.HasSequence<int>("ECZ_URUN_NO").StartsAt(1).IncrementsBy(1);
            modelBuilder.HasSequence<int>("YATPOL_SIRANO").StartsAt(1).IncrementsBy(1);
            modelBuilder.HasSequence<int>("ONKAYIT_SIRANO").StartsAt(1).IncrementsBy(1);
            modelBuilder.HasSequence<int>("ORDER_UYGULAMA_AYRINTI_SIRANO").StartsAt(1).IncrementsBy(1);
            modelBuilder.HasSequence<int>("TPN_ORDER_AYRINTI_ID").StartsAt(1).IncrementsBy(1);
            modelBuilder.HasSequence<int>("RECETE_AYRINTI_SIRANO").StartsAt(1).IncrementsBy(1);
            modelBuilder.HasSequence<int>("SERVISALT_SIRANO").StartsAt(1).IncrementsBy(1);
            modelBuilder.HasSequence<int>("KULLANICI_SIRANO").StartsAt(1).IncrementsBy(1);
            modelBuilder.HasSequence<int>("DOKTOR_SIRANO").StartsAt(1).IncrementsBy(1);
            modelBuilder.HasSequence<int>("RECETE_SIRANO").StartsAt(1).IncrementsBy(1);
            modelBuilder.HasSequence<int>("RECETE_SIRANO").StartsAt(1).IncrementsBy(1);
            modelBuilder.HasSequence<int>("KURUM_SIRANO").StartsAt(1).IncrementsBy(1);
            modelBuilder.HasSequence<int>("SABITLER_SIRANO").StartsAt(1).IncrementsBy(1);
            modelBuilder.HasSequence<int>("ILAC_RAPOR_TAKIP_ID").StartsAt(1).IncrementsBy(1);
            modelBuilder.HasSequence<int>("ECZ_URUN_GIRIS_KAREKOD_ID").StartsAt(1).IncrementsBy(1);
        }
      
        /// <summary>
        /// Each DbSet property puts its entity type into the model by convention. The setter lets
        /// EF assign the set when the context is constructed. With no table mapping in this file,
        /// EF's default table name is the property name, unless the entity is configured elsewhere.
        /// </summary>
        public DbSet<CalistigiServis> CalistigiServis { get; set; }
        public DbSet<KonsulteEngelliBranslar> KonsulteEngelliBranslar { get; set; }
        public DbSet<EczUrunServisYasaklama> EczUrunServisYasaklama { get; set; }
        public DbSet<EczUrunImha> EczUrunImha { get; set; }
        public DbSet<TabelaSablonOrder> TabelaSablonOrder { get; set; }
        public DbSet<TabelaSablonIslemler> TabelaSablonIslemler { get; set; }
        public DbSet<ServisStokFis> ServisStokFis { get; set; }
        public DbSet<OrderUygulamaBilgi> OrderUygulamaBilgi { get; set; }
        public DbSet<TabelaHizmetler> TabelaHizmetler { get; set; }
        public DbSet<TabelaSablon> TabelaSablon { get; set; }
        public DbSet<TabelaOrder> TabelaOrder { get; set; }
        public DbSet<TabelaIslemler> TabelaIslemler { get; set; }
        public DbSet<Tabela> Tabela { get; set; }
        public DbSet<KimlikOzel> KimlikOzel { get; set; }
        public DbSet<EhuGerekce> EhuGerekce { get; set; }
        public DbSet<KonsulteBilgi> KonsulteBilgi { get; set; }
        public DbSet<OrderSablonDetay> OrderSablonDetay { get; set; }
        public DbSet<OrderSablon> OrderSablon { get; set; }
        public DbSet<Tanimlamalar> Tanimlamalar { get; set; }
        public DbSet<EczUrunMuadiller> EczUrunMuadiller { get; set; }
        public DbSet<EczMuadilTanim> EczMuadilTanim { get; set; }
        public DbSet<EczUrunDozBilgisi> EczUrunDozBilgisi { get; set; }
        public DbSet<PerTatiller> PerTatiller { get; set; }
        public DbSet<HizmetGrubu> HizmetGrubu { get; set; }
        public DbSet<HizmetKalemi> HizmetKalemi { get; set; }
        public DbSet<ServisYetki> ServisYetki { get; set; }
        public DbSet<IlacBesinEtkilesim> IlacBesinEtkilesim { get; set; }
        public DbSet<IlacAlerji> IlacAlerji { get; set; }
        public DbSet<EtkinMaddeAlerji> EtkinMaddeAlerji { get; set; }
        public DbSet<EczUrunBaskaKurum> EczUrunBaskaKurum { get; set; }
        public DbSet<EczUrunGirisGenel> EczUrunGirisGenel { get; set; }
        public DbSet<ReceteBilgileri> ReceteBilgileri { get; set; }
        public DbSet<EhuOnayTakip> EhuOnayTakip { get; set; }
        public DbSet<SkrsSabit> SkrsSabit { get; set; }
        public DbSet<TaniOnTani> TaniOnTani { get; set; }
        public DbSet<Icd10> Icd10 { get; set; }
        public DbSet<EczUrunIcd10> EczUrunIcd10 { get; set; }
        public DbSet<VUrunListesi> VUrunListesi { get; set; }
        public DbSet<DytYatanDiyetTakip> DytYatanDiyetTakip { get; set; }
        public DbSet<KullaniciYetkiTanimlari> KullaniciYetkiTanimlari { get; set; }
        public DbSet<EczIhaleUrunTanimlari> EczIhaleUrunTanimlari { get; set; }
        public DbSet<TopluIstemAyrinti> TopluIstemAyrinti { get; set; }
        /// <summary>
        /// Exposes the Atc entity. Its nullable SgkReceteTuru enum column is stored as the enum's
        /// underlying integer by EF's default, unless the base model sets a different conversion.
        /// </summary>
        public DbSet<Atc> Atc { get; set; }
        public DbSet<EczDepolar> EczDepolar { get; set; }
        public DbSet<KimlikBilgileri> KimlikBilgileri { get; set; }
        public DbSet<FaturaIlac> FaturaIlac { get; set; }
        public DbSet<Muadil> Muadil { get; set; }
        public DbSet<EczUrunGiris> EczUrunGiris { get; set; }
        public DbSet<YuklenenHizmet> YuklenenHizmet { get; set; }
        public DbSet<EczUrunCikis> EczUrunCikis { get; set; }
        public DbSet<Servis> Servis { get; set; }
        public DbSet<DoktorBekleyenOnaylar> DoktorBekleyenOnaylar { get; set; }
        public DbSet<EczGecimsizIlaclar> EczGecimsizIlaclar { get; set; }
        public DbSet<ReceteAyrintiOnay> ReceteAyrintiOnay { get; set; }
        public DbSet<TopluIstem> TopluIstem { get; set; }
        public DbSet<VReceteAyrinti> VReceteAyrinti { get; set; }
        public DbSet<KullaniciUyelik> KullaniciUyelik { get; set; }
        public DbSet<StokYetki> StokYetki { get; set; }
        public DbSet<ServisStok> ServisStok { get; set; }
        public DbSet<StokTakip> StokTakip { get; set; }
        public DbSet<OrderUygulamaHareket> OrderUygulamaHareket { get; set; }
        public DbSet<ServisStokGirisCikis> ServisStokGirisCikis { get; set; }
        public DbSet<EczUrunKayitAyar> EczUrunKayitAyar { get; set; }
        public DbSet<EczUrunKayit> EczUrunKayit { get; set; }
        public DbSet<YatisPoliklinik> YatisPoliklinik { get; set; }
        public DbSet<Onkayit> Onkayit { get; set; }
        public DbSet<OrderUygulamaAyrinti> OrderUygulamaAyrinti { get; set; }
        public DbSet<ReceteAyrinti> ReceteAyrinti { get; set; }
        public DbSet<TpnOrderAyrinti> TpnOrderAyrinti { get; set; }
        public DbSet<ServisAlt> ServisAlt { get; set; }
        public DbSet<Kullanicilar> Kullanicilar { get; set; }
        public DbSet<DoktorBilgileri> DoktorBilgileri { get; set; }
        public DbSet<Recete> Recete { get; set; }
        public DbSet<EczUrunKayitQrCode> EczUrunKayitQrCode { get; set; }
        public DbSet<IlacRaporTakip> IlacRaporTakip { get; set; }
        public DbSet<Kurum> Kurum { get; set; }
        /// <summary>
        /// Adding a new entity to this context means adding a DbSet here, or configuring the type
        /// in OnModelCreating, so that the cached model includes it.
        /// </summary>
        public DbSet<Sabit> Sabit { get; set; }

    }
}

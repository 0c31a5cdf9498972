/*
 * Entity Framework Core context for the application's database. It exposes one DbSet per entity
 * type for querying and saving, declares the integer sequences the model knows about, and provides
 * a helper that stamps the current PostgreSQL connection with session values. Options come in
 * through the constructor and pass straight to RaldezaDbContext, which also gets the first turn at
 * model configuration. Session values live on the database connection, not on the context, so
 * PostgreDbSetSession must run before the queries that should see them. Those queries must also
 * run on the same context instance, which keeps the opened connection for its later commands.
 */
using LanroNix.EntityFrameworkCore.Abstractions;
using LanroNix.EntityFrameworkCore.Extensions;
using LanroNix.Model.Enums;
using Lanronix.SivitCare.Ef.Entities;
using Microsoft.EntityFrameworkCore;
using System;

namespace Lanronix.SivitCare.Ef
{
  /// <summary>
  /// Derives from RaldezaDbContext rather than DbContext directly, so it inherits that base's
  /// conventions and extension hooks, such as the database-type lookup used below. All entity sets
  /// and sequence declarations added here sit on top of whatever the base configures.
  /// </summary>
  public class SivitCareContext : RaldezaDbContext
  {
    /// <summary>
    /// Takes the generic options type bound to this context. This keeps a dependency-injection
    /// registration for another context type from being handed to this one by mistake. The
    /// constructor adds no logic; everything is forwarded to the base.
    /// </summary>
    public SivitCareContext(DbContextOptions<SivitCareContext> options)
        : base(options)
    {
    }

    /// <summary>
    /// Writes four PostgreSQL session settings under the USERENV prefix: the session id, the module
    /// code, the user name and the value of aSabitKurumId. Database code running later on this
    /// connection can then read them, for example with current_setting. On any database type other
    /// than PostgreSQL, the method returns without touching the connection.
    /// </summary>
    public void PostgreDbSetSession(int aSessionId, int aModuleCode, string aUserName, int aSabitKurumId)
    {
      // GetRaldezaDatabaseType comes from the imported extensions. Only its comparison with
      // RaldezaDatabaseType.Postgresql decides whether anything is sent, because the dotted
      // custom-parameter syntax used below is PostgreSQL-specific.
      if (Database.GetRaldezaDatabaseType() == RaldezaDatabaseType.Postgresql)
      {
        // The command comes from the context's own DbConnection, so it runs on the same physical
        // connection that later EF queries from this context use. The using block disposes the
        // command only; the connection stays open afterwards.
        using (var command = Database.GetDbConnection().CreateCommand())
        {
          // Doubles each single quote so the name stays inside its quoted SQL literal; for
          // example, a'b becomes a''b and is written as 'a''b'. The null-conditional operator
          // means a null name does not throw here. The interpolation below then inserts nothing,
          // leaving an empty quoted value.
          var safeUserName = aUserName?.Replace("'", "''");
          // Builds one batch of four SET SESSION statements joined by semicolons. The integer
          // values are written as bare numbers, while the module code and user name are quoted.
          // For example, session 42, module 7, user nurse and value 3 give: set session
          // "USERENV.CLIENT_IDENTIFIER" = 42 ; set session "USERENV.MODULE_NAME" = '7' ; and so
          // on, ending with CLIENT_INFO = 3. The double quotes around each parameter name are
          // required because the names contain a dot.
          command.CommandText =
              $"set session \"USERENV.CLIENT_IDENTIFIER\" = {aSessionId} ;" +
              $"set session \"USERENV.MODULE_NAME\" = '{aModuleCode}' ;" +
              $"set session \"USERENV.ACTION_NAME\" = '{safeUserName}' ;" +
              $"set session \"USERENV.CLIENT_INFO\" = {aSabitKurumId} " ;
          // The command needs an open connection, and opening it through the EF facade rather than
          // on the raw DbConnection matters. EF then keeps the connection open until
          // CloseConnection or disposal of the context. Without this, EF would close the
          // connection after its next query and the session settings would be lost.
          Database.OpenConnection();
          // Runs all four statements in one round trip. SET SESSION values persist for the
          // lifetime of the connection, so they outlast this command and the transaction it runs
          // in.
          command.ExecuteNonQuery();
        }
      }
    }
    /// <summary>
    /// Each DbSet below gives LINQ access to one entity type and registers that type in the model.
    /// They are virtual so test doubles or proxies can override them. When an entity has no
    /// explicit table mapping, EF Core names its table after the DbSet property, so renaming a
    /// property can change the mapped table.
    /// </summary>
    public virtual DbSet<HastaYakiniBilgilendirme> HastaYakiniBilgilendirme { get; set; }
    public virtual DbSet<StrongKids> StrongKids { get; set; }
    public virtual DbSet<PersonelResimleri> PersonelResimleri { get; set; }
    public virtual DbSet<Kurumlar> Kurumlar { get; set; }
    public virtual DbSet<GrupTipi> GrupTipi { get; set; }
    public virtual DbSet<IcPatientRestrictionDetail> IcPatientRestrictionDetail { get; set; }
    public virtual DbSet<SkrsMeslek> SkrsMeslek { get; set; }
    public virtual DbSet<IslemBilgileri> IslemBilgileri { get; set; }
    public virtual DbSet<HastaDusen> HastaDusen { get; set; }
    public virtual DbSet<HmsSantralKateterOnlem> HmsSantralKateterOnlem { get; set; }
    /// <summary>
    /// The property name is spelled differently from its entity type name. Code that queries this
    /// set must use the property name, while mapping conventions that depend on the property name
    /// follow this spelling too.
    /// </summary>
    public virtual DbSet<HmsUrinerKatetTakOnlem> HmsUrinerKatetTakOnlm { get; set; }
    /// <summary>
    /// The property name and the entity type name differ here as well, so look the set up by
    /// HmsSkiKdeOnerileri, not by HmsSkiKdeOnlem.
    /// </summary>
    public virtual DbSet<HmsSkiKdeOnlem> HmsSkiKdeOnerileri { get; set; }
    public virtual DbSet<HmsKiIyeOnlem> HmsKiIyeOnlemleri { get; set; }
    public virtual DbSet<HmsVipOnlem> HmsVipOnlemPaketi { get; set; }
    public virtual DbSet<CalistigiServis> CalistigiServis { get; set; }
    public virtual DbSet<HarizmiOlcegiV2> HarizmiOlcegiV2 { get; set; }
    public virtual DbSet<DusmeRiskiAlinanOnlem> DusmeRiskiAlinanOnlem { get; set; }
    public virtual DbSet<KkdPaket> KkdPaket { get; set; }
    public virtual DbSet<KkdTaniKural> KkdTaniKural { get; set; }
    public virtual DbSet<KkdIslemKayit> KkdIslemKayit { get; set; }
    public virtual DbSet<KkdPaketDetay> KkdPaketDetay { get; set; }
    public virtual DbSet<Atc> Atc { get; set; }
    public virtual DbSet<IlacTeslimDetay> IlacTeslimDetay { get; set; }
    public virtual DbSet<IlacTeslim> IlacTeslim { get; set; }
    public virtual DbSet<EsyaTeslim> EsyaTeslim { get; set; }
    public virtual DbSet<AgriTanilama> AgriTanilama { get; set; }
    public virtual DbSet<OdemTakip> OdemTakip { get; set; }
    public virtual DbSet<HareketKisitlama> HareketKisitlama { get; set; }
    /// <summary>
    /// The entity type is ApacheScoreSub, but the set is exposed as ApacheSkorlamaAlt. Both names
    /// refer to the same set.
    /// </summary>
    public virtual DbSet<ApacheScoreSub> ApacheSkorlamaAlt { get; set; }
    public virtual DbSet<IcLevel> IcLevel { get; set; }
    public virtual DbSet<HizmetKurumAyar> HizmetKurumAyar { get; set; }
    public virtual DbSet<IcJobAssign> IcJobAssign { get; set; }
    public virtual DbSet<Icd10ZorunluForm> Icd10ZorunluForm { get; set; }
    public virtual DbSet<BulasiciHastalik> BulasiciHastalik { get; set; }
    public virtual DbSet<IcJobRules> IcJobRules { get; set; }
    public virtual DbSet<PermissionType> PermissionType { get; set; }
    public virtual DbSet<UserPermission> UserPermission { get; set; }
    /// <summary>
    /// The FallRiskScale2 entities are reached through ItakiOlcegiII. This set is separate from
    /// DusmeRiskOlcegi further down, which holds FallRiskScale entities.
    /// </summary>
    public virtual DbSet<FallRiskScale2> ItakiOlcegiII { get; set; }
    public virtual DbSet<GelirKodu> GelirKodu { get; set; }
    public virtual DbSet<YbBeslenmeGecmisi> YbBeslenmeGecmisi { get; set; }
    public virtual DbSet<YbHastaCihaz> YbHastaCihaz { get; set; }
    public virtual DbSet<HsbPlaniSabitleri> HsbPlaniSabitleri { get; set; }
    public virtual DbSet<TaniNanda> TaniNanda { get; set; }
    public virtual DbSet<BasiYarasiDetay> BasiYarasiDetay { get; set; }
    public virtual DbSet<BasiYarasiImage> BasiYarasiImage { get; set; }
    /// <summary>
    /// The type is written as Entities.IcFavorite so the compiler resolves it to the entity class
    /// in this project's Entities namespace. The set itself is exposed under the shorter name
    /// Favorite.
    /// </summary>
    public virtual DbSet<Entities.IcFavorite> Favorite { get; set; }
    public virtual DbSet<GebeTakip> GebeTakip { get; set; }
    public virtual DbSet<Recete> Recete { get; set; }
    public virtual DbSet<LabDosya> LabDosya { get; set; }
    /// <summary>
    /// The property name VYuklenenHizmet differs from the entity type VYuklenenHizmetler. The set
    /// is separate from YuklenenHizmet below, which holds a different entity type.
    /// </summary>
    public virtual DbSet<VYuklenenHizmetler> VYuklenenHizmet { get; set; }
    /// <summary>
    /// The entity type is singular while the property name IcLatestValues is plural, so LINQ
    /// queries use the plural form.
    /// </summary>
    public virtual DbSet<IcLatestValue> IcLatestValues { get; set; }
    public virtual DbSet<YbBasamakOneriDetay> YbBasamakOneriDetay { get; set; }
    public virtual DbSet<YbBasamakOneriSoru> YbBasamakOneriSoru { get; set; }
    public virtual DbSet<YbBasamakOneri> YbBasamakOneri { get; set; }
    public virtual DbSet<SkrsAdres> SkrsAdres { get; set; }
    public virtual DbSet<DigerBilgiler> DigerBilgiler { get; set; }
    public virtual DbSet<DytYemekServisDagitim> DytYemekServisDagitim { get; set; }
    public virtual DbSet<DytOgunler> DytOgunler { get; set; }
    public virtual DbSet<DytRasyonOgunleri> DytRasyonOgunleri { get; set; }
    public virtual DbSet<DytPaketTanimlari> DytPaketTanimlari { get; set; }
    public virtual DbSet<DytSabitler> DytSabitler { get; set; }
    public virtual DbSet<DytHastaRasyon> DytHastaRasyon { get; set; }
    public virtual DbSet<DytHastaBeslenmeSekli> DytHastaBeslenmeSekli { get; set; }
    public virtual DbSet<VDiyetHastaRefList> VDiyetHastaRefList { get; set; }
    public virtual DbSet<GonderenKurum> GonderenKurum { get; set; }
    public virtual DbSet<SevkBilgileri> SevkBilgileri { get; set; }
    public virtual DbSet<Personel> Personel { get; set; }
    public virtual DbSet<OlumBilgi> OlumBilgi { get; set; }
    public virtual DbSet<KonsulteBilgi> KonsulteBilgi { get; set; }
    public virtual DbSet<FallRiskScore> FallRiskScore { get; set; }
    public virtual DbSet<FallRiskFactor> FallRiskFactor { get; set; }
    public virtual DbSet<VMuayeneBilgi> VMuayeneBilgi { get; set; }
    public virtual DbSet<YbIzlemTanimSiralama> YbIzlemTanimSiralama { get; set; }
    public virtual DbSet<IcWarningRule> IcWarningRule { get; set; }
    public virtual DbSet<DoctorNote> DoctorNote { get; set; }
    public virtual DbSet<ServisYetki> ServisYetki { get; set; }
    public virtual DbSet<KullaniciUyelik> KullaniciUyelik { get; set; }
    public virtual DbSet<Definitions> Definitions { get; set; }
    public virtual DbSet<Servis> Servis { get; set; }
    public virtual DbSet<IcFollowUp> IcFollowUp { get; set; }
    public virtual DbSet<IcStateOfConsciousness> IcStateOfConsciousness { get; set; }
    public virtual DbSet<Score> Score { get; set; }
    public virtual DbSet<Icd10> Icd10 { get; set; }
    public virtual DbSet<TaniOnTani> TaniOnTani { get; set; }
    public virtual DbSet<IcHistoryEvent> IcHistoryEvent { get; set; }
    public virtual DbSet<IcSkinNote> IcSkinNote { get; set; }
    public virtual DbSet<IcSkinDiagnosis> IcSkinDiagnosis { get; set; }
    public virtual DbSet<BasiYarasiTakipBraden> BasiYarasiTakipBraden { get; set; }
    public virtual DbSet<IcPatientRestriction> IcPatientRestriction { get; set; }
    public virtual DbSet<IcNurseEvaluation> IcNurseEvaluation { get; set; }
    public virtual DbSet<IcPainScale> IcPainScale { get; set; }
    public virtual DbSet<FaturaAciklama> FaturaAciklama { get; set; }
    public virtual DbSet<Invasive> Invasive { get; set; }
    public virtual DbSet<ApacheScore> ApacheScore { get; set; }
    public virtual DbSet<HizmetKalemi> HizmetKalemi { get; set; }
    public virtual DbSet<YuklenenHizmet> YuklenenHizmet { get; set; }
    public virtual DbSet<LabDosyaAyrinti> LabDosyaAyrinti { get; set; }
    public virtual DbSet<IcGcs> IcGcs { get; set; }
    public virtual DbSet<MedicineActiveIngredient> MedicineActiveIngredient { get; set; }
    public virtual DbSet<ActiveIngredientAllergy> ActiveIngredientAllergy { get; set; }
    public virtual DbSet<IcIsolation> IcIsolation { get; set; }
    public virtual DbSet<VitalFinding> VitalFinding { get; set; }
    public virtual DbSet<HastaKronik> HastaKronik { get; set; }
    /// <summary>
    /// FallRiskScale entities appear under the name DusmeRiskOlcegi. Searching for a FallRiskScale
    /// property will not find this set.
    /// </summary>
    public virtual DbSet<FallRiskScale> DusmeRiskOlcegi { get; set; }
    public virtual DbSet<BasiYarasiTakip> BasiYarasiTakip { get; set; }
    public virtual DbSet<DoktorBilgi> DoktorBilgi { get; set; }
    public virtual DbSet<KimlikBilgi> KimlikBilgi { get; set; }
    public virtual DbSet<OdaBilgisi> OdaBilgisi { get; set; }
    public virtual DbSet<KimlikOzel> KimlikOzel { get; set; }
    public virtual DbSet<SkrsSabit> SkrsSabit { get; set; }
    public virtual DbSet<ServisAlt> ServisAlt { get; set; }
    public virtual DbSet<YbYatakDetay> YbYatakDetay { get; set; }
    public virtual DbSet<Onkayit> Onkayit { get; set; }
    public virtual DbSet<YbIzlemGecmis> YbIzlemGecmis { get; set; }
    public virtual DbSet<YbIzlemTanim> YbIzlemTanim { get; set; }
    public virtual DbSet<YbCihazIzlem> YbCihazIzlem { get; set; }
    public virtual DbSet<YbCihazTanim> YbCihazTanim { get; set; }



    /// <summary>
    /// The property name Kullanicilar differs from the entity type Kullanici. Table naming by
    /// convention follows the property name unless the entity maps its table explicitly.
    /// </summary>
    public virtual DbSet<Kullanici> Kullanicilar { get; set; }
    public virtual DbSet<YatisPoliklinik> YatisPoliklinik { get; set; }
    public virtual DbSet<HsbPlan> HsbPlan { get; set; }
    public virtual DbSet<PaketGrubu> PaketGrubu { get; set; }
    public virtual DbSet<PaketHizmeti> PaketHizmeti { get; set; }
    public virtual DbSet<KestirmeKod> KestirmeKod { get; set; }
    public virtual DbSet<GlaskowKomaSkala> GlaskowKomaSkala { get; set; }

    /// <summary>
    /// The entity name is singular here and the property name is plural; the same pattern applies
    /// to EczaneUrunKayits on the next line.
    /// </summary>
    public virtual DbSet<FcmTokenPairing> FcmTokenPairings { get; set; }
    public virtual DbSet<EczaneUrunKayit> EczaneUrunKayits { get; set; }
    public virtual DbSet<YbGozDegerlendirme> YbGozDegerlendirme { get; set; }
    public virtual DbSet<HemsireNobetTeslim> HemsireNobetTeslim { get; set; }
    public virtual DbSet<HizmetKontrol> HizmetKontrol { get; set; }
    public virtual DbSet<FaturaAlanlar> FaturaAlanlar { get; set; }
    public virtual DbSet<BesinAlerji> BesinAlerji { get; set; }
    public virtual DbSet<IlacAlerji> IlacAlerji { get; set; }
    public virtual DbSet<NipsYenidogan> NipsYenidogan { get; set; }
    public virtual DbSet<NipsYenidoganAgriSkalasi> NipsYenidoganAgriSkalasi { get; set; }
    public virtual DbSet<NutrisyonelSiniflama> NutrisyonelSiniflama { get; set; }
    public virtual DbSet<AnamnezBilgi> AnamnezBilgi { get; set; }
    public virtual DbSet<NakilTakip> NakilTakip { get; set; }
    public virtual DbSet<YbProgressSablon> YbProgressSablon { get; set; }
    public virtual DbSet<EpkSablon> EpkSablon { get; set; }
    public virtual DbSet<EhuOnayTakip> EhuOnayTakip { get; set; }
    public virtual DbSet<EhuKayit> EhuKayit { get; set; }
    public virtual DbSet<Sabitler> Sabitler { get; set; }
    public virtual DbSet<YbHastaReferansAralik> YbHastaReferansAralik { get; set; }
    public virtual DbSet<YbVitalFavori> YbVitalFavori { get; set; }
    public virtual DbSet<Acil112Talep> Acil112Talep { get; set; }
    public virtual DbSet<SevkBilgileriUssMlz> SevkBilgileriUssMlz { get; set; }
    public virtual DbSet<AntTakip> AntTakip { get; set; }
    public virtual DbSet<SkrsSistem> SkrsSistem { get; set; }
    public virtual DbSet<SkrsKurum> SkrsKurum { get; set; }
    public virtual DbSet<SkrsKlinik> SkrsKlinik { get; set; }
    public virtual DbSet<YbSepsisTakip> YbSepsisTakip { get; set; }
    public virtual DbSet<YbIntobasyonTakip> YbIntobasyonTakip { get; set; }
    public virtual DbSet<Culture> Culture { get; set; }
    public virtual DbSet<Lab> Lab { get; set; }
    public virtual DbSet<Vasopressor> Vasopressor { get; set; }
    public virtual DbSet<Furosemide> Furosemide { get; set; }
    public virtual DbSet<VitalParameter> VitalParameter { get; set; }
    /// <summary>
    /// This set is an ordinary entity set like the others. No special handling for it appears in
    /// this context.
    /// </summary>
    public virtual DbSet<Cryptography> Cryptography { get; set; }
    public virtual DbSet<HdsRcp> HdsRcp { get; set; }
    public virtual DbSet<ConnectedDevice> ConnectedDevice { get; set; }
    public virtual DbSet<GraphValues> GraphValues { get; set; }
    public virtual DbSet<MachineLogs> MachineLogs { get; set; }
    public virtual DbSet<Tanilar> Tanilar { get; set; }
    public virtual DbSet<Ybyatis> Ybyatis { get; set; }
    public virtual DbSet<TahlilBilgi> TahlilBilgi { get; set; }
    public virtual DbSet<Allergies> Allergies { get; set; }
    public virtual DbSet<HastaKayitIslemRecord> HastaKayitIslemRecord { get; set; }
    public virtual DbSet<Clinic> Clinic { get; set; }
    public virtual DbSet<SonuclanmisDssView> SonuclanmisDssView { get; set; }
    /// <summary>
    /// This is the final DbSet. Any entity added to the model through a DbSet property needs a line
    /// in this list, and its sequence, if it uses one, belongs in OnModelCreating.
    /// </summary>
    public virtual DbSet<VitalSignLastValues> VitalSignLastValues { get; set; }



    /// <summary>
    /// Runs when EF builds the model for this context type. EF caches the result, so the method
    /// normally runs once per process rather than once per context instance. Configuration added
    /// here therefore applies to every instance, and the method must not depend on per-request
    /// state.
    /// </summary>
    protected override void OnModelCreating(ModelBuilder modelBuilder)
    {
      // The base call comes first so that RaldezaDbContext's configuration is in place before the
      // sequences below are added. Configuration registered later in this method can then override
      // base settings for the same names.
      base.OnModelCreating(modelBuilder);

      // Declares a database sequence of int values, which makes EF migrations aware of it, for
      // example to create it. StartsAt(1) and IncrementsBy(1) restate EF's own defaults but keep
      // them visible. A value of 1 is issued first, then 2, and so on, up to the int maximum of
      // 2147483647. No schema is passed, so the model's default schema applies. The same pattern
      // holds for every declaration that follows.
      modelBuilder.HasSequence<int>("HASTA_YAKINI_BILGILNDRM_ID").StartsAt(1).IncrementsBy(1);
      modelBuilder.HasSequence<int>("STRONG_KIDS_ID").StartsAt(1).IncrementsBy(1);
      modelBuilder.HasSequence<int>("PDK_PERSONEL_RESIMLERI_SIRANO").StartsAt(1).IncrementsBy(1);
      modelBuilder.HasSequence<int>("YB_HASTA_KISITLAMA_DETAY_SEQ").StartsAt(1).IncrementsBy(1);
      modelBuilder.HasSequence<int>("ISLEM_BILGILERI_SIRANO").StartsAt(1).IncrementsBy(1);
      modelBuilder.HasSequence<int>("HASTA_DUSEN_SIRANO").StartsAt(1).IncrementsBy(1);
      modelBuilder.HasSequence<int>("HMS_SNTRL_KTTR_ONLM_ID").StartsAt(1).IncrementsBy(1);
      modelBuilder.HasSequence<int>("HMS_URI_KAT_TAK_ONLM_ID").StartsAt(1).IncrementsBy(1);
      modelBuilder.HasSequence<int>("HMS_SKI_KDE_ONERILERI_ID").StartsAt(1).IncrementsBy(1);
      modelBuilder.HasSequence<int>("HMS_KI_IYE_ONERILERI_ID").StartsAt(1).IncrementsBy(1);
      modelBuilder.HasSequence<int>("HMS_VIP_ONLEM_PAKETI_SIRANO").StartsAt(1).IncrementsBy(1);
      modelBuilder.HasSequence<int>("CALISTIGI_SERVIS_SIRANO").StartsAt(1).IncrementsBy(1);
      modelBuilder.HasSequence<int>("HARIZMI_OLCEGI_V2_ID").StartsAt(1).IncrementsBy(1);
      modelBuilder.HasSequence<int>("DUSME_RISKI_ALINAN_ONLEM_ID").StartsAt(1).IncrementsBy(1);
      modelBuilder.HasSequence<int>("KKD_PAKET_ID").StartsAt(1).IncrementsBy(1);
      modelBuilder.HasSequence<int>("KKD_TANI_KURAL_ID").StartsAt(1).IncrementsBy(1);
      modelBuilder.HasSequence<int>("KKD_ISLEM_KAYIT_ID").StartsAt(1).IncrementsBy(1);
      modelBuilder.HasSequence<int>("KKD_PAKET_DETAY_ID").StartsAt(1).IncrementsBy(1);
      modelBuilder.HasSequence<int>("ILAC_TESLIM_TUTANAGI_DETAY_ID").StartsAt(1).IncrementsBy(1);
      modelBuilder.HasSequence<int>("ILAC_TESLIM_TUTANAGI_ID").StartsAt(1).IncrementsBy(1);
      modelBuilder.HasSequence<int>("GEN_HTF_HASTA_ESYA_TESLIM_FRM").StartsAt(1).IncrementsBy(1);
      modelBuilder.HasSequence<int>("AGRI_TANILAMA_ID").StartsAt(1).IncrementsBy(1);
      modelBuilder.HasSequence<int>("ODEM_TAKIP_ID").StartsAt(1).IncrementsBy(1);
      modelBuilder.HasSequence<int>("HAREKET_KISITLAMA_ID").StartsAt(1).IncrementsBy(1);
      modelBuilder.HasSequence<int>("APACHE_SKORLAMA_ALT_ID").StartsAt(1).IncrementsBy(1);
      modelBuilder.HasSequence<int>("IC_LEVEL_SEQ").StartsAt(1).IncrementsBy(1);
      modelBuilder.HasSequence<int>("HIZMET_KURUM_AYAR_SIRANO").StartsAt(1).IncrementsBy(1);
      modelBuilder.HasSequence<int>("IC_JOB_ASSIGN_ID").StartsAt(1).IncrementsBy(1);
      modelBuilder.HasSequence<int>("IC_JOB_RULES_ID").StartsAt(1).IncrementsBy(1);
      modelBuilder.HasSequence<int>("BULASICI_OK_SIRANO").StartsAt(1).IncrementsBy(1);
      modelBuilder.HasSequence<int>("PERMISSION_TYPES_SEQ").StartsAt(1).IncrementsBy(1);
      modelBuilder.HasSequence<int>("USER_PERMISSION_SEQ").StartsAt(1).IncrementsBy(1);
      modelBuilder.HasSequence<int>("ITAKI_OLCEGI_V2_ID").StartsAt(1).IncrementsBy(1);
      modelBuilder.HasSequence<int>("YB_BESLENME_GECMISI_SEQ").StartsAt(1).IncrementsBy(1);
      modelBuilder.HasSequence<int>("YB_HASTA_CIHAZ_SEQ").StartsAt(1).IncrementsBy(1);
      modelBuilder.HasSequence<int>("HSBPLANI_SABITLERI_SIRANO").StartsAt(1).IncrementsBy(1);
      modelBuilder.HasSequence<int>("TANI_NANDA_SIRANO").StartsAt(1).IncrementsBy(1);
      modelBuilder.HasSequence<int>("HTF_HSBPLANI_SIRANO").StartsAt(1).IncrementsBy(1);
      modelBuilder.HasSequence<int>("BASI_YARASI_DETAY_SEQ").StartsAt(1).IncrementsBy(1);
      modelBuilder.HasSequence<int>("BASI_YARASI_IMAGE_SEQ").StartsAt(1).IncrementsBy(1);
      modelBuilder.HasSequence<int>("IC_TRANSACTION_FAVORITE_SEQ").StartsAt(1).IncrementsBy(1);
      modelBuilder.HasSequence<int>("GEBE_TAKIP_SIRANO").StartsAt(1).IncrementsBy(1);
      modelBuilder.HasSequence<int>("RECETE_SIRANO").StartsAt(1).IncrementsBy(1);
      // Sequence names here are matched to database objects by exact text. Renaming one in the
      // model would make a generated migration treat it as a drop of the old sequence and a create
      // of the new one, rather than as a rename.
      modelBuilder.HasSequence<int>("LAB_DOSYA_S").StartsAt(1).IncrementsBy(1);
      modelBuilder.HasSequence<int>("IC_LATEST_VALUES_SEQ").StartsAt(1).IncrementsBy(1);
      modelBuilder.HasSequence<int>("YB_BASAMAK_ONERI_DETAY_SIRANO").StartsAt(1).IncrementsBy(1);
      modelBuilder.HasSequence<int>("YB_BASAMAK_ONERI_SORU_SIRANO").StartsAt(1).IncrementsBy(1);
      modelBuilder.HasSequence<int>("YB_BASAMAK_ONERI_SIRANO").StartsAt(1).IncrementsBy(1);
      modelBuilder.HasSequence<int>("DIGER_BILGILER_SIRANO").StartsAt(1).IncrementsBy(1);
      modelBuilder.HasSequence<int>("GEN_DYT_SERVIS_DAGITIM_ID").StartsAt(1).IncrementsBy(1);
      modelBuilder.HasSequence<int>("GEN_DYT_OGUNLER_ID").StartsAt(1).IncrementsBy(1);
      modelBuilder.HasSequence<int>("DYT_RASYON_OGUNLERI_SIRANO").StartsAt(1).IncrementsBy(1);
      modelBuilder.HasSequence<int>("DYT_PAKET_TANIMLARI_ID").StartsAt(1).IncrementsBy(1);
      modelBuilder.HasSequence<int>("DYT_SABITLER_SIRANO").StartsAt(1).IncrementsBy(1);
      modelBuilder.HasSequence<int>("DYT_RASYON_ID").StartsAt(1).IncrementsBy(1);
      modelBuilder.HasSequence<int>("DYT_HASTA_BESLENEME_SEKLI_ID").StartsAt(1).IncrementsBy(1);
      modelBuilder.HasSequence<int>("GONDEREN_SIRANO").StartsAt(1).IncrementsBy(1);
      modelBuilder.HasSequence<int>("SEVK_BILGILERI_SIRANO").StartsAt(1).IncrementsBy(1);
      modelBuilder.HasSequence<int>("PER_PERSONEL_SIRANO").StartsAt(1).IncrementsBy(1);
      modelBuilder.HasSequence<int>("OLUM_BILGILERI_SIRANO").StartsAt(1).IncrementsBy(1);
      modelBuilder.HasSequence<int>("KONSULTE_BILGI_SIRANO").StartsAt(1).IncrementsBy(1);
      // Changing the start or increment in this list changes only the model. An existing database
      // sequence keeps its current value until a migration that alters it is applied.
      modelBuilder.HasSequence<int>("DUSME_RISK_PUANLAMA_SN").StartsAt(1).IncrementsBy(1);
      modelBuilder.HasSequence<int>("YB_IZLEM_TANIM_SIRALAMA_SIRANO").StartsAt(1).IncrementsBy(1);
      modelBuilder.HasSequence<int>("YB_UYARI_KURAL_SIRANO").StartsAt(1).IncrementsBy(1);
      modelBuilder.HasSequence<int>("HASTADURUMTAKIP_SIRANO").StartsAt(1).IncrementsBy(1);
      modelBuilder.HasSequence<int>("SERVIS_YETKI_SIRANO").StartsAt(1).IncrementsBy(1);
      modelBuilder.HasSequence<int>("TANIMLAMALAR_SIRANO").StartsAt(1).IncrementsBy(1);
      modelBuilder.HasSequence<int>("SERVIS_SIRANO").StartsAt(1).IncrementsBy(1);
      modelBuilder.HasSequence<int>("SQ_YOGUNBAKIMTAKIP_SIRANO").StartsAt(1).IncrementsBy(1);
      modelBuilder.HasSequence<int>("SKORLAMA_SIRANO").StartsAt(1).IncrementsBy(1);
      modelBuilder.HasSequence<int>("ICD_10_SIRANO").StartsAt(1).IncrementsBy(1);
      modelBuilder.HasSequence<int>("TANI_ONTANI_SIRANO").StartsAt(1).IncrementsBy(1);
      modelBuilder.HasSequence<int>("YB_UYARI_GECMIS_SIRANO").StartsAt(1).IncrementsBy(1);
      modelBuilder.HasSequence<int>("YB_CILT_NOTLARI_SIRANO").StartsAt(1).IncrementsBy(1);
      modelBuilder.HasSequence<int>("YB_CILT_TANILAMA_SIRANO").StartsAt(1).IncrementsBy(1);
      modelBuilder.HasSequence<int>("BASI_YARASI_TAKIP_BRADEN_ID").StartsAt(1).IncrementsBy(1);
      modelBuilder.HasSequence<int>("YB_HASTA_KISITLAMA_SIRANO").StartsAt(1).IncrementsBy(1);
      modelBuilder.HasSequence<int>("YB_IZLEM_HEMSIRE_DEGER_SIRANO").StartsAt(1).IncrementsBy(1);
      modelBuilder.HasSequence<int>("YB_AGRI_TAKIBI_SIRANO").StartsAt(1).IncrementsBy(1);
      modelBuilder.HasSequence<int>("YB_IZLEM_INVAZIV_SIRANO").StartsAt(1).IncrementsBy(1);
      modelBuilder.HasSequence<int>("APACHE_SKORLAMA_ID").StartsAt(1).IncrementsBy(1);
      modelBuilder.HasSequence<int>("KALEM_SIRANO").StartsAt(1).IncrementsBy(1);
      modelBuilder.HasSequence<int>("YUKLENEN_SIRANO").StartsAt(1).IncrementsBy(1);
      modelBuilder.HasSequence<int>("LAB_DOSYA_AYRINTI_S").StartsAt(1).IncrementsBy(1);
      modelBuilder.HasSequence<int>("YB_IZLEM_GKS_SIRANO").StartsAt(1).IncrementsBy(1);
      modelBuilder.HasSequence<int>("ILAC_ETKIN_MADDE_SIRANO").StartsAt(1).IncrementsBy(1);
      modelBuilder.HasSequence<int>("ETKIN_MADDE_ALERJI_ID").StartsAt(1).IncrementsBy(1);
      modelBuilder.HasSequence<int>("YB_IZALASYON_SIRANO").StartsAt(1).IncrementsBy(1);
      modelBuilder.HasSequence<int>("HASTA_HAYATI_BULGU_SIRANO").StartsAt(1).IncrementsBy(1);
      modelBuilder.HasSequence<int>("HASTA_KRONIK_SIRANO").StartsAt(1).IncrementsBy(1);
      modelBuilder.HasSequence<int>("DUSME_RISK_OLCEGI_SIRANO").StartsAt(1).IncrementsBy(1);
      modelBuilder.HasSequence<int>("SQ_BASIYARASITAKIP_SIRANO").StartsAt(1).IncrementsBy(1);
      modelBuilder.HasSequence<int>("DOKTOR_SIRANO").StartsAt(1).IncrementsBy(1);
      // The order of these declarations has no effect on which entity uses which sequence. A link
      // between an entity and a sequence is made by name, in configuration that refers to the
      // sequence.
      modelBuilder.HasSequence<int>("KIMLIK_NO").StartsAt(1).IncrementsBy(1);
      modelBuilder.HasSequence<int>("ODA_SIRANO").StartsAt(1).IncrementsBy(1);
      modelBuilder.HasSequence<int>("SERVISALT_SIRANO").StartsAt(1).IncrementsBy(1);
      modelBuilder.HasSequence<int>("YB_YATAK_DETAY_ID").StartsAt(1).IncrementsBy(1);
      modelBuilder.HasSequence<int>("ONKAYIT_SIRANO_ID").StartsAt(1).IncrementsBy(1);
      modelBuilder.HasSequence<int>("YB_IZLEM_GECMIS_ID").StartsAt(1).IncrementsBy(1);
      modelBuilder.HasSequence<int>("YB_IZLEM_TANIM_ID").StartsAt(1).IncrementsBy(1);
      modelBuilder.HasSequence<int>("YB_CIHAZ_IZLEM_ID").StartsAt(1).IncrementsBy(1);
      modelBuilder.HasSequence<int>("YB_CIHAZ_TANIM_ID").StartsAt(1).IncrementsBy(1);
      modelBuilder.HasSequence<int>("KULLANICILAR_SIRANO").StartsAt(1).IncrementsBy(1);
      modelBuilder.HasSequence<int>("YATPOL_SIRANO").StartsAt(1).IncrementsBy(1);
      modelBuilder.HasSequence<int>("PAKET_HIZMETI_SIRANO").StartsAt(1).IncrementsBy(1);
      modelBuilder.HasSequence<int>("PAKET_GRUBU_SIRANO").StartsAt(1).IncrementsBy(1);
      modelBuilder.HasSequence<int>("KESTIRMEKOD_SIRANO").StartsAt(1).IncrementsBy(1);
      modelBuilder.HasSequence<int>("GLASKOW_KOMA_SKALA_ID").StartsAt(1).IncrementsBy(1);
      modelBuilder.HasSequence<int>("SEQ_YB_GOZ_DEGERLENDIRME").StartsAt(1).IncrementsBy(1);
      modelBuilder.HasSequence<int>("HEMSIRENOBETTESLIM_SIRANO").StartsAt(1).IncrementsBy(1);
      modelBuilder.HasSequence<int>("HIZMET_KONTROL_SIRANO").StartsAt(1).IncrementsBy(1);
      modelBuilder.HasSequence<int>("BESIN_ALERJI_ID").StartsAt(1).IncrementsBy(1);
      modelBuilder.HasSequence<int>("ILAC_ALERJI_ID").StartsAt(1).IncrementsBy(1);
      modelBuilder.HasSequence<int>("NIPS_YENIDOGAN_ID").StartsAt(1).IncrementsBy(1);
      modelBuilder.HasSequence<int>("NIPS_YENIDOGAN_AGRI_SKALASIID").StartsAt(1).IncrementsBy(1);
      modelBuilder.HasSequence<int>("NUTRISYONEL_SINIFLAMA_ID").StartsAt(1).IncrementsBy(1);
      modelBuilder.HasSequence<int>("ANAMNEZ_BILGI_ID").StartsAt(1).IncrementsBy(1);
      modelBuilder.HasSequence<int>("NAKILTAKIP_SIRANO").StartsAt(1).IncrementsBy(1);
      modelBuilder.HasSequence<int>("YB_PROGRESS_SABLON_SEQ").StartsAt(1).IncrementsBy(1);
      modelBuilder.HasSequence<int>("EPKSABLON_SIRANO").StartsAt(1).IncrementsBy(1);
      modelBuilder.HasSequence<int>("EHU_ONAY_TAKIP_SIRANO").StartsAt(1).IncrementsBy(1);
      modelBuilder.HasSequence<int>("EHU_KAYIT_SIRANO").StartsAt(1).IncrementsBy(1);
      modelBuilder.HasSequence<int>("SABITLER_SIRANO").StartsAt(1).IncrementsBy(1);
      modelBuilder.HasSequence<int>("YB_HASTA_REFERANS_ARALIK_SEQ").StartsAt(1).IncrementsBy(1);
      modelBuilder.HasSequence<int>("YB_VITAL_FAVORI_SEQ").StartsAt(1).IncrementsBy(1);
      modelBuilder.HasSequence<int>("SEVK_BILGILERI_SIRANO").StartsAt(1).IncrementsBy(1);
      modelBuilder.HasSequence<int>("SEVK_BILGI_USS_MLZ_ID").StartsAt(1).IncrementsBy(1);
      // This is the last sequence declared. A new sequence must be added inside this method, after
      // the base call, for it to become part of the cached model.
      modelBuilder.HasSequence<int>("ANT_TAKIP_SIRANO").StartsAt(1).IncrementsBy(1);
    }

  }
}

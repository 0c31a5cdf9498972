/*
 * Holds one flat record of many settings: mostly text, some numeric values, one date, and one
 * computed flag. Unlike the other entities in this namespace, it derives from no base type,
 * implements no interface and uses a decimal Id. Its string properties have no initializers, so
 * each is null on a new instance until something assigns it.
 */
namespace LanroNix.Inpatient.Ef.Entities
{
    public class Sabit
    {
        /// <summary>
        /// Named Id, so EF Core uses it as the key by convention. Because it is decimal, comparing
        /// it with int ids elsewhere goes through an implicit widening conversion.
        /// </summary>
        public decimal Id { get; set; }
        /// <summary>
        /// Non-nullable decimal, as is SkrsKurumKodu, so a missing value reads as 0m rather than
        /// null.
        /// </summary>
        public decimal SabitKurumId { get; set; }
        public string KpsUserId { get; set; }
        public string KpsPassword { get; set; }
        public string KpsApiKey { get; set; }
        public string KpsSecret { get; set; }
        public string KpsAuthor { get; set; }
        public string SaglikTesisKodu { get; set; }
        public int? GunlukPolkAdet { get; set; }
        public string KurumAd { get; set; }
        public string KurumKodu { get; set; }
        public string KurumKisaltma { get; set; }
        public decimal? KurumIl { get; set; }
        public decimal? KurumIlce { get; set; }
        public decimal? KonsultasyonKodAyaktan { get; set; }
        public decimal? IcapciMuayenesiHizmetKodu { get; set; }
        public decimal? MesaiDisiMuayeneHizmetId { get; set; }
        /// <summary>
        /// MesaiBaslangic and MesaiBitis are stored as text, not as times, so any time arithmetic
        /// on them needs parsing by the caller.
        /// </summary>
        public string MesaiBaslangic { get; set; }
        public string MesaiBitis { get; set; }
        public int? IlacRaporHizmetKodu { get; set; }
        public string EFaturaSozlesmeNo { get; set; }
        public string EFaturaSozlesmeTuru { get; set; }
        public decimal SkrsKurumKodu { get; set; }
        public string LokalGuncellemeAdres { get; set; }
        public string SmtpKullan { get; set; }
        public string SmtpServer { get; set; }
        public int? SmtpPort { get; set; }
        public string SmtpSslKullan { get; set; }
        public string MailKullaniciAdi { get; set; }
        public string MailSifre { get; set; }
        public string MailGorunenAd { get; set; }
        /// <summary>
        /// The only date value in the record; it is null when nothing was stored.
        /// </summary>
        public DateTime? KurumDegismeTarihi { get; set; }
        public decimal? VarsayilanKurumId { get; set; }

        /// <summary>
        /// Getter-only, so EF Core leaves it out of the model by convention. It checks the start of
        /// EFaturaSozlesmeTuru with case-sensitive, culture-sensitive StartsWith: "E1" and "U" give
        /// true, while "e1", "A" and an empty string give false. EFaturaSozlesmeTuru must be
        /// non-null when this is read.
        /// </summary>
        public bool IsEgitimArastirmaHastanesi
        {
            get
            {
                return this.EFaturaSozlesmeTuru.StartsWith("E") || this.EFaturaSozlesmeTuru.StartsWith("U");
            }
        }

        public string ProvizyonServer { get; set; }
        public string SaglikNetAuthor { get; set; }
        public string SaglikNetPassword { get; set; }
        public string SaglikNetServer { get; set; }
        public string SaglikNetServer2 { get; set; }
        public string SaglikNetUserId { get; set; }
        public string TesisTuru { get; set; }
        public string DrgHastaneKodu { get; set; }
        public string BasHekimAdi { get; set; }
        public string BasHekimUnvani { get; set; }
        public string Mudur { get; set; }
        public string MudurUnvani { get; set; }
        public string FatPolIcmalKaldir { get; set; }
        public string FatYatIcmalKaldir { get; set; }
        public string Saymanlik { get; set; }
        public string SaymanUnvani { get; set; }
        public string SaymanVekili { get; set; }
        public string BankaAdi { get; set; }
        public string TahakkukMemuru { get; set; }
        public string TahakkukMemuruUnvani { get; set; }
        public string OdemeMemurAdi { get; set; }
        public string OdemeMemurUnvani { get; set; }
        public string VergiNo { get; set; }
        public string SinifKodu { get; set; }
        public string KurumOzelkod { get; set; }
        public string IbanNo { get; set; }
        public string Sayman { get; set; }
        public string KurulBaskani { get; set; }
        public string BashekimVekili { get; set; }
        public string KurulBaskanUnvani { get; set; }
        public string BashekimDipNo { get; set; }
        public string BashekimTescilNo { get; set; }
        public string VergiDairesi { get; set; }
        public string MhrsServer { get; set; }
        public decimal? MeslekHastaligiHizmeti { get; set; }
        public decimal? KonsultasyonKodYatan { get; set; }
        public decimal? KonsultasyonKodAcil { get; set; }
        public decimal? KonsultasyonKodBasHasGel { get; set; }
        public string KurumUst { get; set; }
        public string BYardimci { get; set; }
        public string BYardimciUnvani { get; set; }
        public string Veznedar { get; set; }
        public string AyniyatSaymani { get; set; }
        public string BankaHesap { get; set; }
        public string AvukatAdi { get; set; }
        public string AvukatUnvani { get; set; }
        public string KurumTelNo { get; set; }
        public string KurumFaxNo { get; set; }
        public string IcraDairesi { get; set; }
        public string MkysUrl { get; set; }
        public string MkysUserId { get; set; }
        public string MkysPassword { get; set; }
        public int? KurumMkysBirimId { get; set; }
        public decimal? AhbysKurumKodu { get; set; }
        public decimal? AnlasmaliKurumPolserAlt { get; set; }
        public decimal? EnjPolserAlt { get; set; }
        public string IntGuncellemeAdres { get; set; }
        public string KartServerIp { get; set; }
        /// <summary>
        /// Yuvarlamahane, KusuratHane, KdvOrani and the other int? settings hold null when unset,
        /// so readers need their own fallback rather than assuming 0.
        /// </summary>
        public int? Yuvarlamahane { get; set; }
        public string BirimText { get; set; }
        public int? KusuratHane { get; set; }
        public int? KdvOrani { get; set; }
        public int? HekimlikKatsayi { get; set; }
        public int? PolBarkodAdet { get; set; }
        public int? YatBarkodAdet { get; set; }
        public int? FaturasiBasilmayanTakipGun { get; set; }
        public int? TebligatUyariZamani { get; set; }
        public string AcilBasBitis { get; set; }
        public decimal? RandevuAsimSuresi { get; set; }
        public decimal? AnesteziMuayeneKodu { get; set; }
        public string EFaturaSifre { get; set; }
        public decimal? VarsayilanUyelikId { get; set; }
        public int? MuaEkPuanHiz0_24 { get; set; }
        public int? MuaEkPuanHiz25_6 { get; set; }
        public int? MuaEkPuanHiz65Ustu { get; set; }
        public string RaporBaslik { get; set; }
    }
}

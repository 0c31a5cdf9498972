/*
 * Holds a record of per-entry settings as a flat set of nullable columns keyed by an int Id, built
 * on the RaldezaEntity base and the IRaldezaIntId interface. No member has logic, so every rule
 * about what a value permits lives in the code that reads these properties. Most columns are int?,
 * a few are string? and three are decimal?, so readers cannot assume one encoding for all of them.
 * A null in any column means no value was stored, which is different from zero or an empty string.
 */
using LanroNix.EntityFrameworkCore.Abstractions;
using LanroNix.Model.Interfaces;

namespace LanroNix.Inpatient.Ef.Entities
{
    public class KullaniciYetkiTanimlari : RaldezaEntity, IRaldezaIntId
    {
		/// <summary>
		/// Named Id, so EF Core uses it as the primary key by convention unless other configuration
		/// says otherwise.
		/// </summary>
		public int Id { get; set; }
		public int? AdliVakaFormuYetki { get; set; }
		public int? AmeliyatRandevuIptal { get; set; }
		/// <summary>
		/// One of the string? columns among mostly integer ones, so it is compared as text rather
		/// than parsed as a number.
		/// </summary>
		public string? AmlytNotMdhlEdblr { get; set; }
		public int? AnamnezYetki { get; set; }
		public int? AndroidDoktorYetki { get; set; }
		public int? AndroidHemsireYetki { get; set; }
		public string? AracTakipYetkiliKul { get; set; }
		public int? AudlogYetki { get; set; }
		public string? BilimselCalismaKulTuru { get; set; }
		public int? CalismaCetveliOnay { get; set; }
		public int? DijiMemoYetki { get; set; }
		public int? Dosyagormeyetki { get; set; }
		/// <summary>
		/// Typed decimal? unlike its int? neighbours, as are Hizmetmudahaleyetki and
		/// Kimlikmudahaleyetki. A comparison against an int literal goes through an implicit
		/// widening, so 1 becomes 1m.
		/// </summary>
		public decimal? Dosyamudahaleyetki { get; set; }
		public int? EDogumRaporYetki { get; set; }
		public int? ESporcuRaporYetki { get; set; }
		public int? EczUrunKartiYetki { get; set; }
		public int? EfaturaYetki { get; set; }
		public string? EpikrizYazdirir { get; set; }
		public int? EpikrizYetki { get; set; }
		public int? EreceteYetki { get; set; }
		public string? GeriyeDonukEfaturaarsivKes { get; set; }
		public int? Hastaraporduzenlemmeyetki { get; set; }
		public int? Hastaraporgormeyetki { get; set; }
		public int? Hastaraporsilmeyetki { get; set; }
		public decimal? Hizmetmudahaleyetki { get; set; }
		public int? HsbPlanYetki { get; set; }
		public int? IcGuvenlikPersonelKaydi { get; set; }
		public string? IlacIslServisSecebilir { get; set; }
		public int? KanBankasiYetki { get; set; }
		public int? KanGrubuYetki { get; set; }
		public decimal? Kimlikmudahaleyetki { get; set; }
		public int? KonsulteIslemYetki { get; set; }
		public int? LabDenetimliYapmaYetki { get; set; }
		public int? LbysGrafikler { get; set; }
		public int? LbysLabIslemleri { get; set; }
		public int? LbysRaporlar { get; set; }
		public int? LbysTanimlamalar { get; set; }
		public int? LbysWeb { get; set; }
		public int? MamaOnayi { get; set; }
		public int? MedulaYetki { get; set; }
		public int? MesajlasmaYetki { get; set; }
		public int? MhrsCetvelYetki { get; set; }
		public int? MhrsHastaRandevu { get; set; }
		public int? MhrsHastaRandevuYetki { get; set; }
		public int? MhrsIstisnaYetki { get; set; }
		public string? MlzIstemMlzEkleyebilir { get; set; }
		public int? ModulGirisKontrol { get; set; }
		public int? Odayetkileri { get; set; }
		public int? OrderTedaviList { get; set; }
		public int? OrderUygulamaIslemYetki { get; set; }
		public int? OrderYetki { get; set; }
		public int? Orderislemleriyetki { get; set; }
		public int? RandevuMudahaleYetki { get; set; }
		public int? RaporIcinKararGir { get; set; }
		public int? RezervedenDusurme { get; set; }
		public int? SevkYetki { get; set; }
		public int? TaburculariGoremez { get; set; }
		public int? TaniIslemYetki { get; set; }
		public int? TedaviDuzenleme { get; set; }
		public string? TedaviHizmetIslemYetki { get; set; }
		public int? TedaviRaporTani { get; set; }
		public int? TedaviUygulamaButton { get; set; }
		public int? TedaviYp { get; set; }
		public int? TelefonTakipTanimYetkisi { get; set; }
		public int? TibbiAtikYetki { get; set; }
		public int? TopluTetkikYetki { get; set; }
		public int? Tpnyetki { get; set; }
		public int? TrsmFormYetki { get; set; }
		public int? TsoYetki { get; set; }
		public int? TumKonstGor { get; set; }
		public int? UcretTakipYetki { get; set; }
		public int? VentilatorYetki { get; set; }
		public int? YatisPlanlamaYetki { get; set; }

	}
}

/*
 * Entity row with an int Id, many nullable numeric settings and a long list of string fields, many
 * of which act as flags.
 */
using LanroNix.EntityFrameworkCore.Abstractions;
using LanroNix.Inpatient.Ef.Entities.Enums;
using LanroNix.Model.Interfaces;

namespace LanroNix.Inpatient.Ef.Entities
{
    public class EczUrunKayit : RaldezaEntity, IRaldezaIntId
    {
        public string BarkodNo { get; set; }

        public string EtkenMadde { get; set; }

        public int? GelirKodu { get; set; }

        /// <summary>
        /// MaximDoz is a single-precision float? that keeps about seven significant digits;
        /// MinimSure is a plain int?.
        /// </summary>
        public float? MaximDoz { get; set; }

        public int? MinimSure { get; set; }

        public int Id { get; set; }

        public string UbbBarkodNo { get; set; }

        public string UrunAdi { get; set; }

        /// <summary>
        /// UrunKodu is a string here, while EczUrunCikis, EczUrunGiris, EczUrunImha,
        /// EczUrunServisYasaklama and EczUrunDozBilgisi hold UrunKodu as int or int?, so matching
        /// them needs a conversion.
        /// </summary>
        public string UrunKodu { get; set; }

        /// <summary>
        /// ArtanSokFaturaEdilsin, like later string fields such as ReziduIlac, OnayliBitis and
        /// SogukZincireTabi, is text rather than bool, so a check must compare the stored text, and
        /// null stays distinct from every value.
        /// </summary>
        public string ArtanSokFaturaEdilsin { get; set; }

        public string ReziduIlac { get; set; }

        public string OnayliBitis { get; set; }

        public float? BirimAdeti { get; set; }

        /// <summary>
        /// Nullable RecipeType, so null means no value is set rather than the enum's zero value.
        /// </summary>
        public RecipeType? ReceteTuru { get; set; }

        public string SogukZincireTabi { get; set; }

        public string KisiselKoruyucuEkipman { get; set; }

        /// <summary>
        /// IhaleUrunTanimSirano is decimal?, unlike the int Id keys of the entities here, so
        /// comparing it with one of them needs a conversion.
        /// </summary>
        public decimal? IhaleUrunTanimSirano { get; set; }

        public string Birimi { get; set; }

        public string EsdegerUrunGrubu { get; set; }

        /// <summary>
        /// EsdegeriniVer and OnayliBitis also appear on EczUrunKayitAyar, which adds a required
        /// SabitKurumId.
        /// </summary>
        public string EsdegeriniVer { get; set; }

        public string UrunUyarilari { get; set; }

        public string Uyusturucu { get; set; }

        public string AtikDepoyaAtilabilir { get; set; }

        public string SutKodu { get; set; }

        public decimal? TibbiMalzemeKayitId { get; set; }

        public decimal? TekSeferlikMiktar { get; set; }

        public string YuksekRiskliIlac { get; set; }

        public string HastayaDusmesin { get; set; }

        /// <summary>
        /// Cinsiyet is int?, while KimlikBilgileri stores Sex as a string.
        /// </summary>
        public int? Cinsiyet { get; set; }

        public string GebelikteKullanilmaz { get; set; }

        public string EmzirirkenKullanilmaz { get; set; }

        public string DarTerapotik { get; set; }

        public string IsiktanEtkilenir { get; set; }

        public int? BesinEtkilesimNo { get; set; }

        public string Antibiyotik { get; set; }

        /// <summary>
        /// AntibiyotikUyariGun is an int? kept apart from the Antibiyotik string, and the model
        /// allows either one to be set without the other.
        /// </summary>
        public int? AntibiyotikUyariGun { get; set; }

        public int? EhuOnayi { get; set; }

        public string ProfilaksideUygulanabilir { get; set; }

        public int? KullanimSekli { get; set; }

        public int? KullanimAcTok { get; set; }

        public string HastaBazliMalzeme { get; set; }

        public int? HamileKriter { get; set; }

        public string DoktorRaporu { get; set; }

        public string AkisHiziGirilebilir { get; set; }

        /// <summary>
        /// TpnAmbalajMiktari, BirimAdeti and SatisFiyati are float?, so 19.99f is stored as about
        /// 19.9899998 rather than exactly 19.99, and equality checks on them are unreliable.
        /// </summary>
        public float? TpnAmbalajMiktari { get; set; }

        public string GozBilgisiGirilebilir { get; set; }

        public string KurulRaporu { get; set; }

        public string PaketKatlariOlarakIsle { get; set; }

        public float? SatisFiyati { get; set; }

        /// <summary>
        /// GrupKodu and GrupAdi are strings here; HizmetGrubu uses the same string names, while
        /// KullaniciUyelik has an int GrupKodu.
        /// </summary>
        public string GrupKodu { get; set; }

        public string GrupAdi { get; set; }

        public string Unite { get; set; }

        public string QrKodZorunlu { get; set; }
    }
}

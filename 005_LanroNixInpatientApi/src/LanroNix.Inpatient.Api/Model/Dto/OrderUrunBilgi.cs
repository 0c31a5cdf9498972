/*
 * Gathers what the order flow holds about one ordered product: prescription detail and kind,
 * antibiotic approval settings, stock and warehouse, dose and timing, template links and clinical
 * warning flags. It is a plain property bag with no logic or initializers, so each value is only
 * what the filling code sets. Nullable members stay null and bool flags stay false until they are
 * assigned.
 */
using LanroNix.Inpatient.Ef.Entities.Enums;

namespace LanroNix.Inpatient.Api.Model.Dto;

public class OrderUrunBilgi
{
    /// <summary>
    /// ReceteAyrintiId is a nullable int here, but OrderInsertParam has a non-nullable
    /// ReceteAyrintiId, so an unset value must be resolved before building that parameter.
    /// </summary>
    public int? ReceteAyrintiId { get; set; }

    /// <summary>
    /// Kayıt eklendi
    /// </summary>
    public bool KayitEklendi { get; set; }

    /// <summary>
    /// Recete türü
    /// </summary>
    public RecipeType? ReceteTuru { get; set; }

    /// <summary>
    /// Dakikada gidecek miktar
    /// </summary>
    public decimal? DakikadaGidecekMiktar { get; set; }

    /// <summary>
    /// Order türü
    /// </summary>
    public OrderType OrderTuru { get; set; }

    /// <summary>
    /// SonrakiGunIcinSaat
    /// </summary>
    public DateTime SonrakiGunIcinSaat { get; set; }

    /// <summary>
    /// Bitecegi süre
    /// </summary>
    public DateTime? BitecegiSure { get; set; }

    /// <summary>
    /// Antibiyotik ilaç
    /// </summary>
    public bool AntibiyotikIlac { get; set; }

    /// <summary>
    /// Profilaksi uygulanabilir
    /// </summary>
    public bool ProfilaksiUygulanabilir { get; set; }

    /// <summary>
    /// Antibiyotik onay türü
    /// </summary>
    public AntibiyotikTedaviOnayTuru? AntibiyotikTedaviOnayTuru { get; set; }

    /// <summary>
    /// Antibiyotik tedavi türü
    /// </summary>
    public AntibiyotikTedaviTuru? AntibiyotikTedaviTuru { get; set; }

    /// <summary>
    /// Antibiyotik uyarı gün
    /// </summary>
    public decimal? AntibiyotikUyariGun { get; set; }

    /// <summary>
    /// Ürün kodu.
    /// </summary>
    public string UrunKodu { get; set; }

    /// <summary>
    /// Ürün adı.
    /// </summary>
    public string UrunAdi { get; set; }

    /// <summary>
    /// Ürün birimi.
    /// </summary>
    public string UrunBirim { get; set; }

    /// <summary>
    /// Tedavi zamanı geçmiş
    /// </summary>
    public bool TedaviZamaniGecmis { get; set; }
    /// <summary>
    /// UrunId is non-nullable, so an unset product id reads as 0 rather than null.
    /// </summary>
    public int UrunId { get; set; }
    /// <summary>
    /// BirimAdeti is a float, while KalanStok and EczaneStok are decimals, so comparing a unit
    /// count with stock needs an explicit conversion.
    /// </summary>
    public float BirimAdeti { get; set; }
    public int? DepoNo { get; set; }
    public string BarkodNo { get; set; }
    public decimal? KalanStok { get; set; }
    public bool OnayliBitis { get; set; }
    /// <summary>
    /// Doz1 holds a whole number and Doz2 a fractional one; both are nullable.
    /// </summary>
    public int? Doz1 { get; set; }
    public float? Doz2 { get; set; }
    public int? Kutu { get; set; }
    public int? AcTok { get; set; }
    public int? GunHaftaAy { get; set; }
    public int? KullanimSekli { get; set; }
    public string Aciklama { get; set; }
    /// <summary>
    /// Saat is a list of time strings with no initializer, so it is null until assigned and must be
    /// checked before iterating.
    /// </summary>
    public List<string> Saat { get; set; }
    public int? CmbZaman { get; set; }
    public int? Edtzamanadet { get; set; }
    public string LuzumuHalinde { get; set; }
    /// <summary>
    /// StoktanUygulanacak is a string here but a bool in OrderUygulamaBilgisi, so copying between
    /// them needs a conversion.
    /// </summary>
    public string StoktanUygulanacak { get; set; }
    public int? SonradanEklenen { get; set; }
    public decimal? GelirKodu { get; set; }
    public bool SerumlaBirlikte { get; set; }
    public decimal? BitecegiSureSayi { get; set; }
    public bool HastaBazliMalzeme { get; set; }
    public string Birimi { get; set; }
    public int? IcineEklenecekSerumOrderAyrintiNo { get; set; }
    public bool RaporIleVerilebilir { get; set; }
    public int? ServisStokSiraNo { get; set; }
    public string EtkenMadde { get; set; }
    public decimal? TpnAmbalajMiktari { get; set; }
    public bool YarimdozReceteEdilemez { get; set; }
    public bool CvOrder { get; set; }
    public bool AkisHiziAyarlanabilir { get; set; }
    public bool GozBilgisiGirilebilir { get; set; }
    public int? GozBilgisi { get; set; }
    public bool YuksekRiskliIlac { get; set; }
    public bool GebelikteKullanilamaz { get; set; }
    public bool EmzirirkenKullanilmaz { get; set; }
    public bool DarTerapotikAralikliIlac { get; set; }
    /// <summary>
    /// UstReceteNo and UstReceteAyrintiId are decimals, while OrderInsertParam.UstReceteAyrintiNo
    /// is an int, so copying narrows the type.
    /// </summary>
    public decimal? UstReceteNo { get; set; }
    public float? GidecekDoz { get; set; }
    public string GidecekDozBirim { get; set; }
    public float? Girilenambalajmiktari { get; set; }
    public decimal? Girilenambalajsaati { get; set; }
    /// <summary>
    /// SablonUstId is a decimal, while both Sablon detail ids are ints.
    /// </summary>
    public decimal? SablonUstId { get; set; }
    public int? SablonDetayId { get; set; }
    public int? SablonDetayUstId { get; set; }
    public int? SonrakiGunOtele { get; set; }
    /// <summary>
    /// SonAyrintiNo is a decimal here but an int in DtoEhuKontrol and OrderInsertParam.
    /// </summary>
    public decimal? SonAyrintiNo { get; set; }
    public string MorReceteSeriNo { get; set; }
    /// <summary>
    /// MorReceteTeshis is a non-null int, so it is 0 when unset, while the string fields next to it
    /// stay null.
    /// </summary>
    public int MorReceteTeshis { get; set; }
    public string MorReceteAciklama { get; set; }
    public bool IstemYapilsin { get; set; }
    public bool AmeliyatSonrasiOrder { get; set; }
    public int? DozZamanTur { get; set; }
    public int? DozZamanAraligi { get; set; }
    public string AltStokAdi { get; set; }
    public decimal? EczaneStok { get; set; }
    public int? EhuOnayi { get; set; }
    public decimal? UstReceteAyrintiId { get; set; }
}

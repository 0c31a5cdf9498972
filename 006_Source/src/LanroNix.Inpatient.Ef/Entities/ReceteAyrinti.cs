/*
 * Holds a record keyed by Id that only stores values. Every column except the key is nullable, and
 * similar-looking fields differ in type, so each must be read by its own type. Several flags are
 * string? rather than int?. Four enums, OrderStatus, PharmacyRequestStatus, OrderType and
 * OrderGeriIadeDurum, are held as nullable columns.
 */
using LanroNix.EntityFrameworkCore.Abstractions;
using LanroNix.Inpatient.Ef.Entities.Enums;
using LanroNix.Model.Interfaces;

namespace LanroNix.Inpatient.Ef.Entities
{
    public class ReceteAyrinti : RaldezaEntity, IRaldezaIntId
    {
		public string? Aciklama { get; set; }
		public int? Actok { get; set; }
		public string? AmeliyatSonrasiOrder { get; set; }
		public string? CvOrder { get; set; }
		public int? DepoNo { get; set; }
		public int? DozZamanAraligi { get; set; }
		public int? DozZamanTur { get; set; }
		public OrderStatus? Durumu { get; set; }
		public float? GidecekDoz { get; set; }
		public string? GidecekDozBirim { get; set; }
		public float? Girilenambalajmiktari { get; set; }
		/// <summary>
		/// decimal? here but int? in OrderSablonDetay, and the same holds for
		/// DakikadaGidecekMiktar. Copying into those fields needs an explicit cast that drops the
		/// fraction, so 2.5m becomes 2.
		/// </summary>
		public decimal? Girilenambalajsaati { get; set; }
		public int? GunHaftaAy { get; set; }
		public int? IlacKodu { get; set; }
		public int? IslemYapan { get; set; }
		public int? IstemNo { get; set; }
		/// <summary>
		/// IstemYapan is decimal? while IslemYapan above is int?, so the two cannot be assigned to
		/// each other without conversion.
		/// </summary>
		public decimal? IstemYapan { get; set; }
		public PharmacyRequestStatus? IstemYapildi { get; set; }
		public string? IstemYapilsin { get; set; }
		public DateTime? KayitTarihi { get; set; }
		public int? KullanimSekli { get; set; }
		public string? LuzumuHalinde { get; set; }
		public string? OnayliBitis { get; set; }
		public OrderType? OrderTuru { get; set; }
		public int? ReceteNo { get; set; }
		public int? ServisStokId { get; set; }
		public int Id { get; set; }
		public int? SonradanEklenen { get; set; }
		public int? Turu { get; set; }
		public int? UstReceteAyrintiNo { get; set; }
		public int? V1 { get; set; }
		public float? V2 { get; set; }
		public string? StoktanUygulanacak { get; set; }
		public int? StokKodu { get; set; }
		public OrderGeriIadeDurum? GeriIade { get; set; }
		public int? Uygulandi { get; set; }
		public string? DurumDegistirmeNotu { get; set; }
		public int? Kutu { get; set; }
		public DateTime? BitecegiSure { get; set; }
		public decimal? DakikadaGidecekMiktar { get; set; }
		public int? AntibiyotikTedaviTuru { get; set; }
		public int? GozBilgisi { get; set; }
		public string? SerumlaBirlikte { get; set; }
		public string? Bitti { get; set; }
	}
}

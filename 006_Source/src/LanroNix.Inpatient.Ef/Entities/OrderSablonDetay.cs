/*
 * Holds a record keyed by Id in which HizmetKodu and UstId are the only required columns besides
 * the key. All other columns are nullable and mix int?, float?, string?, DateTime? and the
 * OrderType enum.
 */
using LanroNix.EntityFrameworkCore.Abstractions;
using LanroNix.Inpatient.Ef.Entities.Enums;
using LanroNix.Model.Interfaces;

namespace LanroNix.Inpatient.Ef.Entities
{
    public class OrderSablonDetay : RaldezaEntity, IRaldezaIntId
    {
		public int Id { get; set; }
		public string? Aciklama { get; set; }
		public int? Actok { get; set; }
		public DateTime? BitecegiSure { get; set; }
		public string? CvOrder { get; set; }
		public int? DakikadaGidecekMiktar { get; set; }
		public int? DepoNo { get; set; }
		public int? DozZamanAraligi { get; set; }
		public int? DozZamanTur { get; set; }
		/// <summary>
		/// Gidecekdoz and Girilenambalajmiktari are float?, while DakikadaGidecekMiktar is int?. A
		/// fractional value such as 2.5 fits these two fields but not that one.
		/// </summary>
		public float? Gidecekdoz { get; set; }
		public string? Gidecekdozbirim { get; set; }
		public float? Girilenambalajmiktari { get; set; }
		public int? Girilenambalajsaati { get; set; }
		public int? GozBilgisi { get; set; }
		/// <summary>
		/// Non-nullable like UstId, so both are required columns, and an unset value is saved as 0.
		/// </summary>
		public int HizmetKodu { get; set; }
		public DateTime? IslemTarihi { get; set; }
		public int? IslemYapan { get; set; }
		public int? KullanimSekli { get; set; }
		public int? Kutu { get; set; }
		public string? LuzumuHalinde { get; set; }
		public int? MaiDurumu { get; set; }
		public OrderType? OrderTuru { get; set; }
		public int? OturumKodu { get; set; }
		public string? Saatler { get; set; }
		public int? ServisStokId { get; set; }
		public int? SonrakiGuneAt { get; set; }
		public int? TedaviZamaniGectiYap { get; set; }
		public int UstId { get; set; }
		public int? Ustsablondetayid { get; set; }
		public int? V1 { get; set; }
		public float? V2 { get; set; }
	}
}

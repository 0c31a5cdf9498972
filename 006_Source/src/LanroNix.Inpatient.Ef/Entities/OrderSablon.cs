/*
 * Holds a record keyed by Id in which every other column, including the GosterimSekli enum, is
 * nullable.
 */
using LanroNix.EntityFrameworkCore.Abstractions;
using LanroNix.Inpatient.Ef.Entities.Enums;
using LanroNix.Model.Interfaces;

namespace LanroNix.Inpatient.Ef.Entities
{
    public class OrderSablon : RaldezaEntity, IRaldezaIntId
    {
		public string? Aciklama { get; set; }
		public int? Aktif { get; set; }
		public int? Doktor { get; set; }
		/// <summary>
		/// EF Core stores an enum as its underlying integer unless a converter is configured. Null
		/// means no value.
		/// </summary>
		public GosterimSekli? GosterimSekli { get; set; }
		public DateTime? IslemTarihi { get; set; }
		public int? IslemYapan { get; set; }
		public int? OturumKodu { get; set; }
		public int Id { get; set; }
		public string? Tanim { get; set; }
	}
}

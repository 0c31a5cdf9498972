/*
 * Holds a record keyed by Id whose OrderUygulamaNo is required, while the rest, including the
 * OrderUygulamaHareketTuru enum, is nullable.
 */
using LanroNix.EntityFrameworkCore.Abstractions;
using LanroNix.Inpatient.Ef.Entities.Enums;
using LanroNix.Model.Interfaces;

namespace LanroNix.Inpatient.Ef.Entities
{
    public class OrderUygulamaHareket : RaldezaEntity, IRaldezaIntId
    {
		public string? Aciklama { get; set; }
		public int? IptalEden { get; set; }
		public DateTime? IptalTarihi { get; set; }
		public DateTime? IslemTarihi { get; set; }
		public int? IslemYapan { get; set; }
		/// <summary>
		/// Non-nullable int, so an unset value is written as 0 rather than null.
		/// </summary>
		public int OrderUygulamaNo { get; set; }
		public int? OturumKodu { get; set; }
		public int Id { get; set; }
		public OrderUygulamaHareketTuru? Tur { get; set; }
	}
}

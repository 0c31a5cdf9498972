/*
 * Holds a record keyed by Id with only nullable fields. They mix the OrderStatus enum, two
 * timestamps, integer references and a decimal? UygulayanId.
 */
using LanroNix.EntityFrameworkCore.Abstractions;
using LanroNix.Inpatient.Ef.Entities.Enums;
using LanroNix.Model.Interfaces;

namespace LanroNix.Inpatient.Ef.Entities
{
    public class OrderUygulamaAyrinti : RaldezaEntity, IRaldezaIntId
    {
	        public int Id { get; set; }
			public OrderStatus? Durumu { get; set; }
			public int? OrderHizmetId { get; set; }
			public DateTime? PlanlamaSaati { get; set; }
			public int? ReceteNo { get; set; }
			public int? StokKodu { get; set; }
			public DateTime? UygulamaSaati { get; set; }
			public int? YuklenenSiraNo { get; set; }
			public string? Sonuc { get; set; }
			/// <summary>
			/// decimal? although the other identifiers here are int?, so matching it against an int
			/// key needs a conversion.
			/// </summary>
			public decimal? UygulayanId { get; set; }
			public int? FizikiUygulama { get; set; }
			public int? DurumTakip { get; set; }
	}
}

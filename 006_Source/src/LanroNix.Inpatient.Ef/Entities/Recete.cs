/*
 * Holds a record keyed by Id with only nullable fields, two of them the ReceteOrder and
 * IlacMalzeme enums.
 */
using LanroNix.EntityFrameworkCore.Abstractions;
using LanroNix.Inpatient.Ef.Entities.Enums;
using LanroNix.Model.Interfaces;

namespace LanroNix.Inpatient.Ef.Entities
{
    public class Recete : RaldezaEntity, IRaldezaIntId
    {
	        public int Id { get; set; }
			public int? DoktorId { get; set; }
			public DateTime? KayitTarihi { get; set; }
			public int? KimlikId { get; set; }
			public int? ServisId { get; set; }
			public int? ServisAltId { get; set; }
			public int? ProtokolNo { get; set; }
			public ReceteOrder? Turu { get; set; }
			public string? YatPol { get; set; }
			public int? KayitSiraNo { get; set; }
			/// <summary>
			/// IstemYapanId is decimal? while DoktorId and the other references are int?, so
			/// comparisons across them need a conversion.
			/// </summary>
			public decimal? IstemYapanId { get; set; }
			public int? ReceteTuruId { get; set; }
			public int? ReceteTuruAltId { get; set; }
			public string? ReceteNotu { get; set; }
			public DateTime? KesinlestirmeTarihi { get; set; }
			public IlacMalzeme? IlacMalzeme { get; set; }
	}
}

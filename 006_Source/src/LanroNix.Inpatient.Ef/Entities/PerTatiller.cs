/*
 * Holds a record keyed by Id with an optional date, an optional integer type and optional text.
 */
using LanroNix.EntityFrameworkCore.Abstractions;
using LanroNix.Model.Interfaces;

namespace LanroNix.Inpatient.Ef.Entities
{
	public class PerTatiller : RaldezaEntity,IRaldezaIntId
	{
		public int Id { get; set; }
		public DateTime? Tarih { get; set; }
		public int? TatilTuru { get; set; }
		public string? Aciklama { get; set; }
	}
}

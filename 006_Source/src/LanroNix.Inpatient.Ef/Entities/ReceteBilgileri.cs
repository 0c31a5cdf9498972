/*
 * Holds a record keyed by Id with a required integer ReceteTuru, an optional integer Teshis and
 * three optional text fields.
 */
using LanroNix.EntityFrameworkCore.Abstractions;
using LanroNix.Model.Interfaces;

namespace LanroNix.Inpatient.Ef.Entities
{
    public class ReceteBilgileri : RaldezaEntity, IRaldezaIntId
    {
		public int Id { get; set; }
		public string? Aciklama { get; set; }
		public string? MorReceteSerino { get; set; }
		public string? ReceteSerino { get; set; }
		public int ReceteTuru { get; set; }
		public int? Teshis { get; set; }
	}
}

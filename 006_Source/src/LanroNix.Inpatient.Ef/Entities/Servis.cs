/*
 * Holds a record keyed by Id with an optional name, an optional integer Goster and two optional
 * text flags.
 */
using LanroNix.EntityFrameworkCore.Abstractions;
using LanroNix.Model.Interfaces;

namespace LanroNix.Inpatient.Ef.Entities
{
    public class Servis : RaldezaEntity, IRaldezaIntId
    {
		public int Id { get; set; }
		public string? Ad { get; set; }
		public int? Goster { get; set; }
		public string? EhuOnayiVerebilir { get; set; }
		public string? KonsulteYapilsin { get; set; }
	}
}

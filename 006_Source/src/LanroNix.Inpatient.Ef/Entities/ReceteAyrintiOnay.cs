/*
 * Holds a record keyed by Id whose ReceteAyrintiNo is required, with nullable
 * ReceteAyrintiOnayTipi and ReceteAyrintiOnayTur enums and other optional fields.
 */
using LanroNix.EntityFrameworkCore.Abstractions;
using LanroNix.Inpatient.Ef.Entities.Enums;
using LanroNix.Model.Interfaces;

namespace LanroNix.Inpatient.Ef.Entities
{
    public class ReceteAyrintiOnay : RaldezaEntity, IRaldezaIntId
    {
        public string? Aciklama { get; set; }
		public DateTime? IslemTarihi { get; set; }
		public int? IslemYapan { get; set; }
		public ReceteAyrintiOnayTipi? Onay { get; set; }
		public int? OturumKodu { get; set; }
		/// <summary>
		/// Non-nullable, so a row saved without setting it carries 0.
		/// </summary>
		public int ReceteAyrintiNo { get; set; }
		public int Id { get; set; }
		public ReceteAyrintiOnayTur? Tur { get; set; }
	}
}

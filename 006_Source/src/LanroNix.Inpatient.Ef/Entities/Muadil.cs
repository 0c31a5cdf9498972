/*
 * Holds a record keyed by Id in which GelirKodu is the only required value besides the key.
 */
using LanroNix.EntityFrameworkCore.Abstractions;
using LanroNix.Inpatient.Ef.Entities.Enums;
using LanroNix.Model.Interfaces;

namespace LanroNix.Inpatient.Ef.Entities
{
    public class Muadil : RaldezaEntity, IRaldezaIntId
    {
		public int Id { get; set; }
		public DateTime? BaslangicTarihi { get; set; }
		public int? SabitKurumId { get; set; }
		public int? UrunId { get; set; }
		public int? UrunGirisSirano { get; set; }
		public float? SatisFiyati { get; set; }
		public YuklenenHizmetTuru? YuklenenHizmetTuru { get; set; }
		/// <summary>
		/// Non-nullable int, so EF Core treats the column as required, and a new instance carries 0
		/// until it is set.
		/// </summary>
		public int GelirKodu { get; set; }
	}
}

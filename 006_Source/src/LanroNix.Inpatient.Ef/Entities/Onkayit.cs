/*
 * Holds a record keyed by Id whose Geldi, KayitTarihi and KimlikId are required while the rest are
 * optional, and links to a Kurum through KurumId.
 */
using System.ComponentModel.DataAnnotations.Schema;
using LanroNix.EntityFrameworkCore.Abstractions;
using LanroNix.Inpatient.Ef.Entities.Enums;
using LanroNix.Model.Interfaces;

namespace LanroNix.Inpatient.Ef.Entities
{
    public class Onkayit : RaldezaEntity, IRaldezaIntId
    {
		public int? Binano { get; set; }
		public string? Cinsiyet { get; set; }
		public int? Doktor { get; set; }
		public int Geldi { get; set; }
		/// <summary>
		/// Non-nullable DateTime, so an instance never assigned a value holds DateTime.MinValue
		/// rather than null.
		/// </summary>
		public DateTime KayitTarihi { get; set; }
		public DateTime? DosyaAcmaTarih { get; set; }
		public int KimlikId { get; set; }
		public int? PolSer { get; set; }
		public int? PolSerAlt { get; set; }
		public int? ProtokolNo { get; set; }
		public int? SabitKurumId { get; set; }
		public int Id { get; set; }
		public string? YatPol { get; set; }
		public int? YProtokolNo { get; set; }
		public int? DosyaKilitli { get; set; }
		public DateTime? CikisTarihi { get; set; }
		public HastaCikisDurumu? CikisDurumu { get; set; }
		public DateTime? DogumTarihi { get; set; }
		public int? YattigiServis { get; set; }
		public int? HastaHemsiresi { get; set; }
		public int? KurumId { get; set; }
		/// <summary>
		/// ForeignKey ties this navigation to KurumId, and a null KurumId leaves it null. It is
		/// virtual so EF Core lazy-loading proxies can override it when lazy loading is configured.
		/// </summary>
		[ForeignKey("KurumId")]
		public virtual Kurum? Kurum { get; set; }
    }
}

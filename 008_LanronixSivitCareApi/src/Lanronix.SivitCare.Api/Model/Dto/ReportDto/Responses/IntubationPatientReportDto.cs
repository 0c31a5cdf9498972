/*
 * Report row for intubation, extending the shared base with connection and removal dates, a
 * ventilation method and intubation-related text and date fields.
 */
using Lanronix.SivitCare.Api.Model.Dto.ReportDto.Responses.Common;

namespace Lanronix.SivitCare.Api.Model.Dto.ReportDto.Responses
{
	public class IntubationPatientReportDto : BaseReportDto
	{
		/// <summary>
		/// ConnectionDate and RemovalDate are both nullable, so a row may have either one unset.
		/// </summary>
		public DateTime? ConnectionDate { get; set; }
		/// <summary>
		/// tonometi,trakeo,nazal
		/// </summary>
		public int? VentilationMethod { get; set; }
		public DateTime? RemovalDate { get; set; }
		/// <summary>
		/// Id is declared here rather than in the base, as in the other report rows.
		/// </summary>
		public int Id { get; set; }
		public string HastaUyumBarkod { get; set; }
		public DateTime? ogumTarihi { get; set; }
		public string KabulDurumu { get; set; }
		public string HdsRcp { get; set; }
		public string TaniAdi { get; set; }
		public string AkademikPersonel { get; set; }
		public string Uzmanlikalani { get; set; }
		public string AlinmisYol { get; set; }
		public string TaniOrotrakeal { get; set; }
		public string TaniTrakeotomi { get; set; }
		/// <summary>
		/// Orotrakeal_Tarih and Trakeostomi_Tarih are nullable, so either date may be absent.
		/// </summary>
		public DateTime? Orotrakeal_Tarih { get; set; }
		public DateTime? Trakeostomi_Tarih { get; set; }
		public string BuyukOne { get; set; }
		public string EndikasyonYoksa { get; set; }
		public string IyilesmeDestegi { get; set; }
	}
}

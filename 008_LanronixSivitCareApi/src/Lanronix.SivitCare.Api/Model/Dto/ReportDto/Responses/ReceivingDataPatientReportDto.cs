/*
 * Report row that adds bed, status, barcode, application and connection fields, a device type and
 * a date to the shared base.
 */
using Lanronix.SivitCare.Api.Model.Dto.ReportDto.Enums;
using Lanronix.SivitCare.Api.Model.Dto.ReportDto.Responses.Common;


namespace Lanronix.SivitCare.Api.Model.Dto.ReportDto.Responses
{
	public class ReceivingDataPatientReportDto : BaseReportDto
	{
		public int? BedNo { get; set; }
		/// <summary>
		/// Nullable, so a row may carry no status.
		/// </summary>
		public ReceivingDataStatusType? Status { get; set; }
		public string PatientMatchBarcode { get; set; }
		public int Id { get; set; }
		public DateTime? ogumTarihi { get; set; }
		public string TaniAdi { get; set; }
		public string KabulDurumu { get; set; }
		public int ApplicationCount { get; set; }
		public string HdsRcp { get; set; }
		public string NameOfConnectedPerson { get; set; }
		/// <summary>
		/// Fully qualified because this file imports only the report Enums namespace, not the Ef
		/// one.
		/// </summary>
		public Lanronix.SivitCare.Ef.Entities.Enums.DeviceType DeviceType { get; set; }
		public DateTime? TheDate { get; set; }
	}


}

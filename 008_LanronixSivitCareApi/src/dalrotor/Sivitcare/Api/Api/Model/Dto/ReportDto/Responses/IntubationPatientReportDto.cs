using Lanronix.SivitCare.Api.Model.Dto.ReportDto.Responses.Common;

namespace Lanronix.SivitCare.Api.Model.Dto.ReportDto.Responses
{
	public class IntubationPatientReportDto : BaseReportDto
	{
		public DateTime? ConnectionDate { get; set; }
		/// <summary>
		/// tonometi,trakeo,nazal
		/// </summary>
		public int? VentilationMethod { get; set; }
		public DateTime? RemovalDate { get; set; }
	}
}

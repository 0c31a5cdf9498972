using Lanronix.SivitCare.Api.Model.Dto.ReportDto.Enums;
using Lanronix.SivitCare.Api.Model.Dto.ReportDto.Responses.Common;


namespace Lanronix.SivitCare.Api.Model.Dto.ReportDto.Responses
{
	public class ReceivingDataPatientReportDto : BaseReportDto
	{
		public int? BedNo { get; set; }
		public ReceivingDataStatusType? Status { get; set; }
	}


}

namespace Lanronix.SivitCare.Api.Model.Dto.ReportDto.Requests
{
	public class DefaultReportReqDto
	{
		public List<int?> DepartmentIds { get; set; }
	}
}

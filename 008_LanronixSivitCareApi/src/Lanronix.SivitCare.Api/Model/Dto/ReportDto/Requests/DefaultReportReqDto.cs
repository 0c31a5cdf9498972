/*
 * Optional report filters: department ids, an EpSeviyeId, intubation and sepsis values and an
 * insert date.
 */
namespace Lanronix.SivitCare.Api.Model.Dto.ReportDto.Requests
{
	public class DefaultReportReqDto
	{
		/// <summary>
		/// The element type is nullable int, so the list itself may contain null entries.
		/// </summary>
		public List<int?> DepartmentIds { get; set; }
		public int? EpSeviyeId { get; set; }
		public bool? IntubationTracking { get; set; }
		public int? SepsisStatus { get; set; }
		public DateTime? InsertDate { get; set; }
	}
}

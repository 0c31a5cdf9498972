using Lanronix.SivitCare.Api.Model.Dto.ReportDto.Responses.Common;
using Lanronix.SivitCare.Ef.Entities.Enums;

namespace Lanronix.SivitCare.Api.Model.Dto.ReportDto.Responses
{
    public class SepsisStatusPatientReportDto : BaseReportDto
    {
        public SepsisStatusType? SepsisStatus { get; set; }
    }
}

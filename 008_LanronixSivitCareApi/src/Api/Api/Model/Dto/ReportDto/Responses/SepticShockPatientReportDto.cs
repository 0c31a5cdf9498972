using Lanronix.SivitCare.Api.Model.Dto.ReportDto.Responses.Common;
using Lanronix.SivitCare.Ef.Entities.Enums;

namespace Lanronix.SivitCare.Api.Model.Dto.ReportDto.Responses
{
    public class SepticShockPatientReportDto : BaseReportDto
    {
        public SepticShockType? SepticShock { get; set; }
    }
}

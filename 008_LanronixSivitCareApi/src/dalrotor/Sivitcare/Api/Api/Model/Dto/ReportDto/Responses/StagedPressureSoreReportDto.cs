using Lanronix.SivitCare.Api.Model.Dto.ReportDto.Responses.Common;
using Lanronix.SivitCare.Ef.Entities.Enums;

namespace Lanronix.SivitCare.Api.Model.Dto.ReportDto.Responses
{
    public class StagedPressureSoreReportDto : BaseReportDto
    {
        public int? Stage { get; set; }
        public PressureSoresScaleType? ScaleType { get; set; }
        public int? RiskScore { get; set; }
    }
}

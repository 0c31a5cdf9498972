/*
 * Pressure sore report row that adds stage, scale type, risk score, registration id, birth and
 * onset dates, barcode and status fields to the shared base.
 */
using Lanronix.SivitCare.Api.Model.Dto.ReportDto.Responses.Common;
using Lanronix.SivitCare.Ef.Entities.Enums;

namespace Lanronix.SivitCare.Api.Model.Dto.ReportDto.Responses
{
    public class StagedPressureSoreReportDto : BaseReportDto
    {
        public int? Stage { get; set; }
        public PressureSoresScaleType? ScaleType { get; set; }
        public int? RiskScore { get; set; }
        public int PreRegisterId { get; set; }
        /// <summary>
        /// Non-nullable, so an unknown count appears as 0.
        /// </summary>
        public int DaysSinceApplication { get; set; }
        public DateTime? BirthDate { get; set; }
        public string PatientMatchBarcode { get; set; }
        public DateTime? EpOlusmaZamani { get; set; }
        /// <summary>
        /// Same name and type as the EpSeviyeId filter in DefaultReportReqDto.
        /// </summary>
        public int? EpSeviyeId { get; set; }
        public int? LokAlan { get; set; }
        public string BasiYarasiDurumu { get; set; }
        /// <summary>
        /// The numeric id sits beside the BasiYarasiDurumu text, and the two are set separately.
        /// </summary>
        public int? BasiYarasiDurumuId { get; set; }
    }
}

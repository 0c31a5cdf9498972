/*
 * Septic shock report row adding a shock type, barcode, pre-registration diagnosis text, a date,
 * results and days since application.
 */
using Lanronix.SivitCare.Api.Model.Dto.ReportDto.Responses.Common;
using Lanronix.SivitCare.Ef.Entities.Enums;

namespace Lanronix.SivitCare.Api.Model.Dto.ReportDto.Responses
{
    public class SepticShockPatientReportDto : BaseReportDto
    {
        public SepticShockType? SepticShock { get; set; }
        public string PatientMatchBarcode { get; set; }
        public int Id { get; set; }
        public string OnKayitTanisi { get; set; }
        public DateTime? ogumTarihi { get; set; }
        public DateTime? TheDate { get; set; }
        public string Results { get; set; }
        /// <summary>
        /// Nullable here, while StagedPressureSoreReportDto declares DaysSinceApplication as a
        /// non-nullable int.
        /// </summary>
        public int? DaysSinceApplication { get; set; }
    }
}

/*
 * Sepsis report row extending the shared base with a sepsis status, dated lactate, vasopressor,
 * furosemide and culture entries, oxygen values, age and SOFA and qSOFA scores.
 */
using Lanronix.SivitCare.Api.Model.Dto.ReportDto.Responses.Common;
using Lanronix.SivitCare.Ef.Entities.Enums;

namespace Lanronix.SivitCare.Api.Model.Dto.ReportDto.Responses
{
    public class SepsisStatusPatientReportDto : BaseReportDto
    {
        public SepsisStatusType? SepsisStatus { get; set; }
        public string PatientMatchBarcode { get; set; }
        public int Id { get; set; }
        public string OnKayitTanisi { get; set; }
        public DateTime? ogumTarihi { get; set; }
        public DateTime? SepsisDate { get; set; }
        public string Results { get; set; }
        public DateTime? LactateDate { get; set; }
        /// <summary>
        /// LactateValue and ProcalcitoninDay are strings, unlike the decimal oxygen values below.
        /// </summary>
        public string LactateValue { get; set; }
        public string ProcalcitoninDay { get; set; }
        public DateTime? VasopressorDate { get; set; }
        public string VasopressorAppliedBySepsis { get; set; }
        public DateTime? FurosemideDate { get; set; }
        public string FurosemideApplied { get; set; }
        public DateTime? CultureDate { get; set; }
        public DateTime? CultureResultDate { get; set; }
        public string CultureResult { get; set; }
        /// <summary>
        /// FiO2, SpO2 and PaO2 are nullable decimals, so an unmeasured value stays null rather than
        /// 0.
        /// </summary>
        public decimal? FiO2 { get; set; }
        public decimal? SpO2 { get; set; }
        public decimal? PaO2 { get; set; }
        /// <summary>
        /// Age is separate from the inherited Yas, and both are nullable ints.
        /// </summary>
        public int? Age { get; set; }
        /// <summary>
        /// SOFA and qSOFA are held as text, so no numeric type is enforced on them here.
        /// </summary>
        public string SOFA { get; set; }
        public string qSOFA { get; set; }
    }
}

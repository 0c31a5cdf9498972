/*
 * One lab result for a visit, identified by LOINC code, with a text value, a date and a result
 * flag.
 */
using Lanronix.SivitCare.Ef.Entities.Enums;

namespace Lanronix.SivitCare.Api.Model.Dto.Request
{
    public class VitalLabResultReq
    {
        public int VisitId { get; set; }
        public string LoincCode { get; set; }
        public string Value { get; set; }
        public DateTime Date { get; set; }
        /// <summary>
        /// Non-nullable, so every result carries a flag value.
        /// </summary>
        public LabResultFlag LabResultFlag { get; set; }
    }
}

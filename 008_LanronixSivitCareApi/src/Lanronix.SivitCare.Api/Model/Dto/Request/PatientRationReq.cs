/*
 * Ration entry for one registration on a date, with a reference id, an optional type, a nutrition
 * type and a distribution place as plain ints.
 */
using LanroNix.Model.Dto.Abstractions;

namespace Lanronix.SivitCare.Api.Model.Dto.Request
{
    public class PatientRationReq: RaldezaDto
    {
        public DateTime Date { get; set; }
        public int RefId { get; set; }
        public int PreRegisterId { get; set; }
        /// <summary>
        /// Only Type is nullable, so the other int codes read as 0 when omitted.
        /// </summary>
        public int? Type { get; set; }
        public int NutritionType { get; set; }
        public int DistributionPlace { get; set; }
    }
}

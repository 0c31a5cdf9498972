/*
 * Flat response for a fall-risk scale entry tied to a pre-registration. It holds one int per
 * assessed item, from Age through PatientCareEquipment, plus the total Score, the nurse note and
 * the recording User.
 */
using System;
using LanroNix.Model.Dto.Abstractions;

namespace Lanronix.SivitCare.Api.Model.Dto.Response
{
    public class FallRiskScale2Res:RaldezaDto
    {
        public int Id { get; set; }
        public int PreRegisterId { get; set; }
        public DateTime Date { get; set; }
        /// <summary>
        /// EvaluationType is nullable, so an entry may carry no DegerlendirmeTuru value.
        /// </summary>
        public Ef.Entities.Enums.DegerlendirmeTuru? EvaluationType { get; set; }
        public string NurseNote { get; set; }
        public int Age { get; set; }
        public int ConsciousnessStatus { get; set; }
        public int History { get; set; }
        public int Disease { get; set; }
        public int Mobility { get; set; }
        public int Excretion { get; set; }
        public int Cognition { get; set; }
        public int Medication { get; set; }
        public int PatientCareEquipment { get; set; }
        public int Score { get; set; }
        public string User { get; set; }
        /// <summary>
        /// PrecautionType is a plain int, as in FallRiskHarizmiScale2Res, not an enum.
        /// </summary>
        public int PrecautionType { get; set; }
    }
}

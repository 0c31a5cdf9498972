/*
 * Fall-risk assessment with the same header as FallRiskHarizmiScale2Req but a different item set:
 * ConsciousnessStatus and Excretion in place of Sedation, MentalStatus, SignOfLife and Other.
 */
using LanroNix.Model.Dto.Abstractions;
using System;
using Lanronix.SivitCare.Ef.Entities.Enums;

namespace Lanronix.SivitCare.Api.Model.Dto.Request
{
    public class FallRiskScale2Req : RaldezaDto
    {
        public DateTime Date { get; set; }
        public int PreRegisterId { get; set; }
        public DegerlendirmeTuru? EvaluationType { get; set; }
        public string NurseNote { get; set; }
        /// <summary>
        /// Item scores are non-nullable ints, so an omitted item binds as 0.
        /// </summary>
        public int Age { get; set; }
        public int ConsciousnessStatus { get; set; }
        public int History { get; set; }
        public int Disease { get; set; }
        public int Mobility { get; set; }
        public int Excretion { get; set; }
        public int Cognition { get; set; }
        public int Medication { get; set; }
        public int PatientCareEquipment { get; set; }
    }
}

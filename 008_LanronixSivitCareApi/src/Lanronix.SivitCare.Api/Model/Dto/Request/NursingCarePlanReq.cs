/*
 * Nursing care plan for a pre-registration, tied to one diagnosis id, with four text sections and
 * an evaluation date.
 */
using LanroNix.Model.Dto.Abstractions;
using System;

namespace Lanronix.SivitCare.Api.Model.Dto.Request
{
    public class NursingCarePlanReq : RaldezaDto
    {
        public int PreRegisterId { get; set; }
        public string NursingProblems { get; set; }
        public string ExpectedResult { get; set; }
        public string NurseActivity { get; set; }
        public string Evaluation { get; set; }
        /// <summary>
        /// Non-nullable, so an omitted value binds as DateTime.MinValue.
        /// </summary>
        public DateTime EvaluationDate { get; set; }
        public int DiagnosisId { get; set; }
    }

}

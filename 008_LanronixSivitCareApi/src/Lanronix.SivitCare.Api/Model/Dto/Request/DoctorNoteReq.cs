/*
 * Request body for a doctor note on a pre-registration, carrying the note text and a set of yes/no
 * clinical flags; it inherits RaldezaDto.
 */
using System;
using LanroNix.Model.Dto.Abstractions;

namespace Lanronix.SivitCare.Api.Model.Dto.Request
{
    public class DoctorNoteReq : RaldezaDto
    {
        /// <summary>
        /// Nullable, so an omitted date binds as null rather than DateTime.MinValue.
        /// </summary>
        public DateTime? Date { get; set; }
        public int PreRegisterId { get; set; }
        public string Note { get; set; }
        /// <summary>
        /// Each flag from here down is a non-nullable bool, so a flag left out of the body binds as
        /// false and cannot be told apart from an explicit false.
        /// </summary>
        public bool IsEnfected { get; set; }
        public bool IsEvaluated { get; set; }
        public bool HasMedicalProblems { get; set; }
        public bool IsSubjective { get; set; }
        public bool IsObjective { get; set; }
        public bool IsAssessment { get; set; }
        public bool IsIntervention { get; set; }
        public bool IsVip { get; set; }
        public bool IsHemodialysis { get; set; }
        public bool IsEcmo { get; set; }
        public bool IsSirs { get; set; }
        public bool IsSepsis { get; set; }
        public bool IsSevereSeptic { get; set; }
        public bool IsSeptic { get; set; }
        public bool IsArds { get; set; }
    }
}

/*
 * One dated entry for an existing restriction, keyed by PatientRestrictionId. It records a
 * behaviour plus optional circulation, nutrition, care, complication and check values.
 */
using LanroNix.Model.Dto.Abstractions;
using Lanronix.SivitCare.Ef.Entities.Enums.Restriction;

namespace Lanronix.SivitCare.Api.Model.Dto.Request
{
    public class PatientRestrictionDetailReq : RaldezaDto
    {
        public int PatientRestrictionId { get; set; }
        public DateTime Date { get; set; }
        /// <summary>
        /// Behaviour is the only non-nullable enum, so the other assessment fields can be left
        /// null.
        /// </summary>
        public RestrictionBehaviour Behaviour { get; set; }
        public RestrictionCirculation? Circulation { get; set; }
        public RestrictionNutrition? Nutrition { get; set; }
        /// <summary>
        /// These nullable bools keep unset (null) apart from an explicit false.
        /// </summary>
        public bool? Elimination { get; set; }
        public bool? Hygiene { get; set; }
        public bool? Mobilization { get; set; }
        public bool? OxygenDemand { get; set; }
        public RestrictionComplication? Complication { get; set; }
        /// <summary>
        /// Free text kept beside the Complication enum.
        /// </summary>
        public string ComplicationOther { get; set; }
        public int? RestrictedZoneTemp { get; set; }
        public string Description { get; set; }
        public int? NurseId { get; set; }
        /// <summary>
        /// These check fields are nullable ints whose codes are defined outside this class.
        /// </summary>
        public int? ControlOfTiedArea { get; set; }
        public int? Equipment { get; set; }
        public int? PhysicalCheck { get; set; }
        public int? PsychologicalCheck { get; set; }
        public int? RamseySedation { get; set; }
        public int? TrackingTime { get; set; }
    }
}

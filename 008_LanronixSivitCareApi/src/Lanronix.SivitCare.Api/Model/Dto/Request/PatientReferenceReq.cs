/*
 * Defines a reference rule for one registration: a rule type, the vital or score it targets,
 * optional bounds and operator, and a priority.
 */
using Lanronix.SivitCare.Ef.Entities.Enums;
using LanroNix.Model.Dto.Abstractions;

namespace Lanronix.SivitCare.Api.Model.Dto.Request
{
    public class PatientReferenceReq : RaldezaDto
    {
        public int Id { get; set; }
        public int PreRegisterId { get; set; }
        public RuleType RuleType { get; set; }
        public VitalDefType? VitalDefType { get; set; }
        public ScoreType? ScoreType { get; set; }
        /// <summary>
        /// Min and Max are nullable doubles, so a rule may set one bound, both or neither.
        /// </summary>
        public double? Min { get; set; }
        public double? Max { get; set; }
        public PatientReferenceOperator? Operator { get; set; }
        public PriorityType? PriorityType { get; set; }

    }
}

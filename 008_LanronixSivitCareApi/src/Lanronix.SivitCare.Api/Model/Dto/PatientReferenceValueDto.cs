/*
 * Flattens a PatientReferenceRes into a single reference value carrying its rule, vital or score,
 * priority and comparison operator.
 */
using Lanronix.SivitCare.Api.Model.Dto.Response;
using Lanronix.SivitCare.Ef.Entities.Enums;

namespace Lanronix.SivitCare.Api.Model.Dto
{
    public class PatientReferenceValueDto
    {
        public double Value { get; set; }
        public PriorityType? PriorityType { get; set; }
        public RuleType Rule { get; set; }
        public VitalDefType? VitalDef { get; set; }
        public ScoreType? Score { get; set; }
        public PatientReferenceOperator? Operator { get; set; }

        /// <summary>
        /// Value prefers Max and uses Min only when Max is null; both null gives zero. E.g. Max 38,
        /// Min 36 gives 38, and Max null, Min 36 gives 36. Only one bound survives, and a null
        /// entity throws.
        /// </summary>
        public static PatientReferenceValueDto FromResponse(PatientReferenceRes entity)
        {
            return new PatientReferenceValueDto
            {
                Value = entity.Max ?? entity.Min.GetValueOrDefault(),
                PriorityType = entity.PriorityType,
                Rule = entity.RuleType,
                VitalDef = entity.VitalDefType,
                Operator = entity.Operator,
                Score = entity.ScoreType
            };
        }
    }
}

/*
 * Groups reference rule settings under one RuleType, with vitals and scores each held as
 * ValueNameDto entries that pair an optional id, value and priority with the enum's text.
 */
using Lanronix.SivitCare.Ef.Entities.Enums;

namespace Lanronix.SivitCare.Api.Model.Dto
{
    public class PatienReferenceRuleSettingsDto
    {
        public RuleType Rule { get; set; }
        public ICollection<ValueNameDto<VitalDefType?>> Vitals { get; set; }
        public ICollection<ValueNameDto<ScoreType?>> Scores { get; set; }
    }

    public class ValueNameDto<T> { 
        public int? Id { get; set; }
        public double? Value { get; set; }
        /// <summary>
        /// For the nullable enum arguments used here, a null Type gives an empty string instead of
        /// throwing; PriorityName follows the same rule for Priority.
        /// </summary>
        public string Name => Type.ToString();
        public T Type { get; set; }
        public PriorityType? Priority { get; set; }
        public string PriorityName => Priority.ToString();
    }
}

/*
 * Patient-specific reference rule for a pre-registration. It pairs a RuleType with a nullable
 * VitalDefType or ScoreType, a nullable Min/Max range, an operator and a priority, plus
 * transaction fields and delete fields.
 */
using LanroNix.Model.Dto.Abstractions;
using Lanronix.SivitCare.Api.Model.Dto.Request;
using Lanronix.SivitCare.Ef.Entities.Enums;
using System;

namespace Lanronix.SivitCare.Api.Model.Dto.Response
{
    public class PatientReferenceRes: RaldezaDto
    {
        public int Id { get; set; }
        public int PreRegisterId { get; set; }
        public RuleType RuleType { get; set; }
        public VitalDefType? VitalDefType { get; set; }
        public ScoreType? ScoreType { get; set; }
        /// <summary>
        /// Min and Max are independently nullable, so a rule can carry only one bound.
        /// </summary>
        public double? Min { get; set; }
        public double? Max { get; set; }
        public PatientReferenceOperator? Operator { get; set; }
        public PriorityType? PriorityType { get; set; }
        public int? TransactionUserId { get; set; }
        public string TransactionUser { get; set; }
        public DateTime? TransactionDate { get; set; }
        /// <summary>
        /// IsDeleted is a nullable int rather than a bool and is paired with DeletedDate.
        /// </summary>
        public int? IsDeleted { get; set; }
        public DateTime? DeletedDate { get; set; }
    }
}

/*
 * Attribute for fields that records a default double value, a PatientReferenceOperator and a
 * PriorityType. All three are set once in the constructor and exposed read-only.
 */
using Lanronix.SivitCare.Ef.Entities.Enums;

namespace Lanronix.SivitCare.Ef.Entities.Attribute;
[AttributeUsage(AttributeTargets.Field)]
public class ReferenceDefaultAttribute : System.Attribute
{
    public ReferenceDefaultAttribute(double values, PatientReferenceOperator defaultOperator, PriorityType priorityType)
    {
        Values = values;
        Operator = defaultOperator;
        PriorityType = priorityType;
    }
    public double Values { get; }
    public PatientReferenceOperator Operator { get; }
    public PriorityType PriorityType { get; }
}

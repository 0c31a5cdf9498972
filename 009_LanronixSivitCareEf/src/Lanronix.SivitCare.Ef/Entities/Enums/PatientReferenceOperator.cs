/*
 * Comparison operators numbered from 1, so an unset field's default of 0 matches no operator.
 */
namespace Lanronix.SivitCare.Ef.Entities.Enums;

public enum PatientReferenceOperator
{
    Equal=1,
    NotEqual=2,
    GreaterThan=3,
    GreaterThanOrEqual=4,
    LessThan=5,
    LessThanOrEqual=6
}

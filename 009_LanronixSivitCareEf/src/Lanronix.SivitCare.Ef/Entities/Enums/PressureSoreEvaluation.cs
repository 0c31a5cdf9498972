/*
 * Pressure sore evaluation outcomes numbered 1 to 5; no member is 0, so an unset field matches
 * none.
 */
namespace Lanronix.SivitCare.Ef.Entities.Enums;

public enum PressureSoreEvaluation
{
   PatientHealed=1,
   PatientReevaluate,
   PatientDischarge,
   PatientDead,
   PressureSoreNotObserved
}

/*
 * Three clinical decision kinds, with Diagnosis at 0 as the default value.
 */
namespace Lanronix.SivitCare.Ef.Entities.Enums;

public enum ClinicalDecisionType
{
    Diagnosis,
    Lab,
    Dss
}

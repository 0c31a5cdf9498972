/*
 * Normal is 0, which is the default; Death is 1 and Referred is 2.
 */
namespace Lanronix.SivitCare.Ef.Entities.Enums;

public enum DiagnosisType
{
    Normal,
    Death,
    Referred
}

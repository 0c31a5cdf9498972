/*
 * Additional is 0, which is the default, and Main is 1.
 */
namespace Lanronix.SivitCare.Ef.Entities.Enums;

public enum DiagnosisMainAdditional
{
    Additional,
    Main
}

/*
 * NoPittingEdema is -2 and the other members run from 0 to 3, so -1 has no name.
 */
namespace Lanronix.SivitCare.Ef.Entities.Enums;

public enum EdemaScale
{
    NoPittingEdema = -2,
    MildPittingEdema = 0,
    ModeratePittingEdema,
    ModeratelySeverePittingEdema,
    SeverePittingEdema
}

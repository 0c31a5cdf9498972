/*
 * Five invasive groups numbered 0 to 4, with Catheter as the default value.
 */
namespace Lanronix.SivitCare.Ef.Entities.Enums;

public enum InvasiveGroup
{
    Catheter,
    Drain,
    Other,
    Belirsiz,
    Date
}

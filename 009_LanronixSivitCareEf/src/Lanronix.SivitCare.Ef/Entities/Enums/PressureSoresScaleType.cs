/*
 * Pressure sore scales numbered 0 to 3, so an unset field reads as Braden, and BradenQ is 3.
 */
namespace Lanronix.SivitCare.Ef.Entities.Enums;

public enum PressureSoresScaleType
{
    Braden, Norton, Push, BradenQ
}

/*
 * Yes/no answer numbered 1 and 2, so an unset field's default of 0 means neither.
 */
namespace Lanronix.SivitCare.Ef.Entities.Enums;

public enum SepticShockType
{
    Yes=1,No=2
}

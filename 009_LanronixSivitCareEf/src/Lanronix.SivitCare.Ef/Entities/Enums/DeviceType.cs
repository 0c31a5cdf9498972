/*
 * Infusion aliases Infuzyon at 2, so Bed is 3 and Anne is 4.
 */
namespace Lanronix.SivitCare.Ef.Entities.Enums;

public enum DeviceType
{
    Monitor,
    Ventilator,
    Infuzyon,
    Infusion = Infuzyon,
    Bed = Infuzyon + 1,
    Anne
}

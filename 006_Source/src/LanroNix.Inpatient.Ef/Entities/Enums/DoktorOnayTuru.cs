/*
 * Defines three approval kinds; Yok is 0 and so the default.
 */
namespace LanroNix.Inpatient.Ef.Entities.Enums;

public enum DoktorOnayTuru
{
    Yok,
    OrderOnay,
    EhuOnay
}

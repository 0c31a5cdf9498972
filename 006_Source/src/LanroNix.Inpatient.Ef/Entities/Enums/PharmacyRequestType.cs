/*
 * Two kinds of pharmacy request, Normal (0) and Malzeme (1), numbered by declaration order.
 */
namespace LanroNix.Inpatient.Ef.Entities.Enums;

public enum PharmacyRequestType
{
    Normal,
    Malzeme
}

/*
 * Patient discharge states, explicitly numbered: Unknown is 0 and Discharged is 1.
 */
namespace LanroNix.Inpatient.Ef.Entities.Enums;

public enum HastaCikisDurumu
{
    Unknown = 0,
    Discharged = 1
}

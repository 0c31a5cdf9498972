/*
 * Skin integrity findings with Turkish description texts, numbered from Leak = 0; an unset field
 * reads as Leak.
 */
using System.ComponentModel;

namespace Lanronix.SivitCare.Ef.Entities.Enums;

public enum SkinIntegrity
{
    [Description("Sızıntı")]
    Leak=0,

    [Description("Akıntı")]
    Flow,

    [Description("Yara")]
    Wound,

    [Description("Enfeksiyon")]
    Infection,

    [Description("Bası Yarası")]
    PressureSore,

    /// <summary>
    /// NoDeterioration is set to 6 explicitly after PressureSore (4), so 5 is not a defined value.
    /// </summary>
    [Description("Bozulma Yok")]
    NoDeterioration=6
}

/*
 * Five restrained body regions numbered 0 to 4 by position, each with a Turkish Description label.
 * Adding a member in the middle shifts later values.
 */
using System.ComponentModel;

namespace Lanronix.SivitCare.Ef.Entities.Enums.Restriction;

/// <summary>Bağlı bölge (BAGLI_BOLGE, EnumSet olarak).</summary>
public enum RestrictionArea
{
    [Description("Sağ El")] RightHand = 0,
    [Description("Sol El")] LeftHand,
    [Description("Sağ Ayak")] RightFoot,
    [Description("Sol Ayak")] LeftFoot,
    [Description("Gövde")] Trunk
}

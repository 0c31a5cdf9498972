/*
 * Five checks on a restrained region, numbered 0 to 4 by position, each with a Turkish Description
 * label.
 */
using System.ComponentModel;

namespace Lanronix.SivitCare.Ef.Entities.Enums.Restriction;

/// <summary>Bağlı bölgenin kontrolü.</summary>
public enum RestrictionAreaControl
{
    [Description("Renk")] Colour = 0,
    [Description("Isı")] Temperature,
    [Description("Nabız")] Pulse,
    [Description("Ödem")] Edema,
    [Description("Duyu")] Sensation
}

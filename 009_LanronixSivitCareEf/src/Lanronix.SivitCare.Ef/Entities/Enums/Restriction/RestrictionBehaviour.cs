/*
 * Five behaviour states numbered 0 to 4 by position, each with a Turkish Description label.
 * Inserting a member renumbers the later states.
 */
using System.ComponentModel;

namespace Lanronix.SivitCare.Ef.Entities.Enums.Restriction;

/// <summary>Kısıtlı hastanın davranışı (DAVRANIS).</summary>
public enum RestrictionBehaviour
{
    [Description("Sakin")] Calm = 0,
    [Description("Ajite")] Agitated,
    [Description("Ağresif")] Aggressive,
    [Description("Konfüze")] Confused,
    [Description("Uykuda")] Asleep
}

/*
 * Five physical-care checks for a restrained patient, numbered 0 to 4 by position, each with a
 * Turkish Description label.
 */
using System.ComponentModel;

namespace Lanronix.SivitCare.Ef.Entities.Enums.Restriction;

/// <summary>Kısıtlı hastada fiziksel bakım kontrolü.</summary>
public enum PhysicalControl
{
    [Description("Eliminasyon")] Elimination = 0,
    [Description("Hijyen")] Hygiene,
    [Description("Beslenme")] Nutrition,
    [Description("Pozisyon")] Position,
    [Description("Mobilizasyon")] Mobilization
}

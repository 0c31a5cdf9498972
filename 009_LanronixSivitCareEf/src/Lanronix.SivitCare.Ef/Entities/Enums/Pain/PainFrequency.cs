/*
 * Three pain frequencies, numbered 0 to 2 by position, each with a Turkish Description label.
 */
using System.ComponentModel;

namespace Lanronix.SivitCare.Ef.Entities.Enums.Pain;

/// <summary>Ağrının sıklığı (AGRININ_SIKLIGI).</summary>
public enum PainFrequency
{
    [Description("Sürekli")] Continuous = 0,
    [Description("Aralıklı")] Intermittent,
    [Description("Ara Sıra")] Occasional
}

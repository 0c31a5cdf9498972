/*
 * Seven pain qualities numbered 0 to 6 by position, each with a Turkish Description label.
 * Reordering members changes the number behind each quality.
 */
using System.ComponentModel;

namespace Lanronix.SivitCare.Ef.Entities.Enums.Pain;

/// <summary>Ağrının özelliği (AGRININ_OZELLIGI, EnumSet olarak).</summary>
public enum PainProperties
{
    [Description("Batıcı")] Stabbing = 0,
    [Description("Yanıcı")] Burning,
    [Description("Zonklayıcı")] Throbbing,
    [Description("Sızlayıcı")] Aching,
    [Description("Kramp Tarzı")] Cramping,
    [Description("Baskı Tarzı")] Pressing,
    [Description("Diğer")] Other
}

/*
 * Four circulation findings numbered 0 to 3, each with a Turkish Description label; Normal is 0.
 */
using System.ComponentModel;

namespace Lanronix.SivitCare.Ef.Entities.Enums.Restriction;

/// <summary>Bağlı bölgede dolaşım (DOLASIM).</summary>
public enum RestrictionCirculation
{
    [Description("Normal")] Normal = 0,
    [Description("Ödem")] Edema,
    [Description("Siyanoz")] Cyanosis,
    [Description("Soğukluk")] Coldness
}

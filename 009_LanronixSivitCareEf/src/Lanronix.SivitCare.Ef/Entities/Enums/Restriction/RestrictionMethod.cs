/*
 * Restriction methods with Turkish display labels in Description attributes; values count up from
 * Wristband = 0 to Other = 4.
 */
using System.ComponentModel;

namespace Lanronix.SivitCare.Ef.Entities.Enums.Restriction;

/// <summary>Kısıtlama yöntemi (KISITLAMA_YONTEMI).</summary>
public enum RestrictionMethod
{
    [Description("Bileklik")] Wristband = 0,
    [Description("Yelek")] Vest,
    [Description("Eldiven")] Mitten,
    [Description("Kemer")] Belt,
    [Description("Diğer")] Other
}

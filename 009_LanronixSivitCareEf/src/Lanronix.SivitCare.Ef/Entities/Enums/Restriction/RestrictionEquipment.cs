/*
 * Four equipment kinds numbered 0 to 3 by position, each with a Turkish Description label.
 * Reordering members renumbers them.
 */
using System.ComponentModel;

namespace Lanronix.SivitCare.Ef.Entities.Enums.Restriction;

/// <summary>Kısıtlamada kullanılan ekipman.</summary>
public enum RestrictionEquipment
{
    [Description("Hazır Kısıtlayıcı")] ReadyMadeRestraint = 0,
    [Description("Sargı Bezi")] Bandage,
    [Description("Yatak Kenarlığı")] BedRail,
    [Description("Diğer")] Other
}

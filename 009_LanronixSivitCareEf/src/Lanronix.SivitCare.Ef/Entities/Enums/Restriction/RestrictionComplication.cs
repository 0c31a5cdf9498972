/*
 * Five complication values numbered 0 to 4 by position, each with a Turkish Description label.
 * None is 0, so a zero value means no complication rather than an unset one.
 */
using System.ComponentModel;

namespace Lanronix.SivitCare.Ef.Entities.Enums.Restriction;

/// <summary>Kısıtlamaya bağlı komplikasyon (KOMPLIKASYON).</summary>
public enum RestrictionComplication
{
    [Description("Yok")] None = 0,
    [Description("Cilt Bütünlüğünde Bozulma")] SkinDamage,
    [Description("Dolaşım Bozukluğu")] CirculatoryDisorder,
    [Description("Sinir Hasarı")] NerveDamage,
    [Description("Diğer")] Other
}

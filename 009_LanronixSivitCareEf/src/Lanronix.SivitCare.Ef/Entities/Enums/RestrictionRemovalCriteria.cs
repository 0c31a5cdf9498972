/*
 * Criteria for removing a restriction, numbered 0 to 3 with Turkish description texts, so an unset
 * field reads as DoesNotDamage.
 */
using System.ComponentModel;

namespace Lanronix.SivitCare.Ef.Entities.Enums;

public enum RestrictionRemovalCriteria
{


    [Description("Sakin, Kendisine ve Çevresine Zarar Vermiyor")]
    DoesNotDamage=0,

    [Description("Uygulanan İşlemlere Uyum Gösteriyor")]
    ToAdapt,

    [Description("Kateterleri Çıkarma İsteği Yok")]
    NoRequestRemoveCatheters,

    [Description("Zarar Oluştu")]
    DamageOccurred
}

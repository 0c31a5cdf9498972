/*
 * Reasons for a restriction, numbered from CatheterRemovalRequest = 0 to Norologic = 9, each with
 * a Turkish description text.
 */
using System.ComponentModel;

namespace Lanronix.SivitCare.Ef.Entities.Enums;

public enum RestrictionReason
{
    [Description("Kateteri Çıkarma İsteği")]
    CatheterRemovalRequest=0,

    [Description("Konfüze ve Oryantasyonu Bozuk")]
    ConfusedDisoriented,

    [Description("Ajite ve Ağresif")]
    AgitatedAggressive,

    [Description("Ventilatörden Ayrılma")]
    DisconnectionVentilator,



    /// <summary>
    /// Other is 4; PostOperative and the members after it run from 5 to 9.
    /// </summary>
    [Description("Diğer")]
    Other,

    [Description("Postoperatif Hasta")]
    PostOperative,

    [Description("Biyokimyada Bozulma")]
    BiochemistryDisruption,

    [Description("Anksiyete")]
    Anxiety,

    [Description("Kendine Zarar Verme")]
    SelfHarm,

    [Description("Norolojik")]
    Norologic
}

/*
 * Pressure sore risk factors numbered implicitly from Obesity = 0 to Hypoproteinemia = 19, each
 * with a Turkish description text. No member means "no factor", so whether a factor is absent has
 * to be recorded outside this enum.
 */
using System.ComponentModel;

namespace Lanronix.SivitCare.Ef.Entities.Enums;

public enum PressureSoreRiskFactor
{
    /// <summary>
    /// Obesity is 0, so default(PressureSoreRiskFactor) and any unset field read as Obesity.
    /// </summary>
    [Description("Obezite")]
    Obesity=0,

    [Description("Ödem")]
    Edema,

    [Description("Steroid kullanımı")]
    SteroidUse,

    [Description("Travma")]
    Trauma,

    [Description("Beslenme Bozukluğu")]
    NutritionalDisorder,

    [Description("Anemi")]
    Anemia,

    [Description("Hipertermi")]
    Hyperthermia,

    [Description("Anoreksiya")]
    Anorexia,

    [Description("Diabet")]
    Diabetes,

    [Description("Hipotansiyon")]
    Hypotension,

    [Description("Hipotermi")]
    Hypothermia,

    [Description("SVO")]
    Svo,

    [Description("Yaşlılık")]
    Elderly,

    [Description("NSG ile Beslenme")]
    NutritionWith,

    [Description("Yatağa Bağımlılık")]
    BedAddiction,

    [Description("Periferik vasküler hastalık")]
    PeripheralVascularDisease,

    [Description("Zayıflık")]
    Weakness,

    [Description("Hareket Kısıtlığı")]
    MovementRestriction,

    [Description("Büyük Ameliyat")]
    MajorSurgery,

    /// <summary>
    /// Hypoproteinemia is the last member, at 19; a factor appended after it leaves every existing
    /// number unchanged.
    /// </summary>
    [Description("Hipoproteinemi")]
    Hypoproteinemia





}

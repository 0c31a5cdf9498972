/*
 * Four classes numbered implicitly 0 to 3, so ClassI is 0 and each value is one less than its
 * class number. Each member's Description attribute from System.ComponentModel holds its long-form
 * text, which can be read through reflection for display.
 */
using System.ComponentModel;

namespace Lanronix.Clinical.Utils.Enums;

public enum Nyha
{
    [Description("No limitation of physical activity; ordinary physical activity does not cause undue fatigue, palpitation, or dyspnea")]
    ClassI,
    [Description("Slight limitation of physical activity; comfortable at rest; ordinary physical activity results in fatigue, palpitation, or dyspnea")]
    ClassII,
    [Description("Marked limitation of physical activity; comfortable at rest; less than ordinary activity causes fatigue, palpitation, or dyspnea")]
    ClassIII,
    [Description("Unable to carry on any physical activity without discomfort; symptoms of heart failure at rest; if any physical activity is undertaken, discomfort increases")]

    ClassIV
}

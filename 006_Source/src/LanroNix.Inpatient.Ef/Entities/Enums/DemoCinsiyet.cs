/*
 * Defines four values numbered 0 to 3, each with display text readable through
 * DescriptionAttribute.
 */
using System.ComponentModel;

namespace LanroNix.Inpatient.Ef.Entities.Enums;

public enum DemoCinsiyet
{
    [Description("Bilinmiyor")]
    Bilinmiyor = 0,

    [Description("Kadın")]
    Kadin = 1,

    [Description("Erkek")]
    Erkek = 2,

    [Description("transseksüel")]
    Trans = 3
}

/*
 * Lists who established a cause of death, numbered from Tanimsiz = 0 to CumhuriyetBasSavcisi = 6,
 * each with a Turkish DescriptionAttribute text.
 */
using System.ComponentModel;

namespace Lanronix.SivitCare.Ef.Entities.Enums;

public enum OlumNedeniTesbitEden
{
    [Description("Tanımsız")]
    Tanimsiz = 0,
    [Description("Hastane")]
    Hastane,
    [Description("Sağlık Ocağı")]
    SaglikOcagi,
    [Description("Belediye")]
    Belediye,
    [Description("Muhtar")]
    Muhtar,
    [Description("Diğer")]
    Diger,
    [Description("Cumhuriyet Baş Savcılığı")]
    CumhuriyetBasSavcisi,
}

/*
 * Places where a pressure sore arose, numbered from Evde = 0 to Hastanede = 4, with Turkish
 * description texts; Hastanede comes after Diger, so Diger is 3.
 */
using System.ComponentModel;

namespace Lanronix.SivitCare.Ef.Entities.Enums;

public enum PressureSoresPlaceOfRegion
{
    [Description("Evde")]
    Evde = 0,

    [Description("Nakil Edildiği Yerde")]
    NakilEdildigiYerde,

    [Description("Sevk Edildiği Hastanede")]
    SevkEdildigiHastanede,

    [Description("Diğer")]
    Diger,

    [Description("Hastanede")]
    Hastanede

}

/*
 * Precautions taken during a restriction, numbered implicitly from 0 to 9, each with a Turkish
 * description text. DirectingAttentionToSomewhereElse is 0, so an unset field reads as that
 * precaution and not as none.
 */
using System.ComponentModel;

namespace Lanronix.SivitCare.Ef.Entities.Enums;

public enum RestrictionPrecautionsTaken
{
    [Description("Dikkati Başka Yere Yönlendirme")]
    DirectingAttentionToSomewhereElse=0,

    [Description("Hasta Yakını Bilgilendirme")]
    InformingRelatives,

    [Description("Yatak Kenarlarını Kaldırma")]
    LiftingBedSides,

    [Description("Sedatif İlaç Uygulama")]
    SedationDrugs,

    /// <summary>
    /// Other is at 4, in the middle of the list, and the members after it continue from
    /// CalmingByTalking = 5 to MovingCloserToNurseStation = 9.
    /// </summary>
    [Description("Diğer")]
    Other,



    [Description("Konuşarak Sakinleştirme")]
    CalmingByTalking,

    [Description("Aile ve Yakınlarıyla Görüşme")]
    MeetingWithFamilyAndRelatives,

    [Description("Çevredeki Güvenli Olmayan Eşyaların Kaldırılması")]
    RemovingUnsafeItemsFromSurroundings,

    [Description("Hastayı Daha Sık Kontrol Etme")]
    CheckingPatientMoreFrequently,

    [Description("Hemşire Bankosuna Yakınlaştırma")]
    MovingCloserToNurseStation
}

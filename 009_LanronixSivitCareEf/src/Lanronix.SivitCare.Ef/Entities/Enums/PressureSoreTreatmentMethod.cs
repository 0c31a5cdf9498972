/*
 * Pressure sore care steps numbered implicitly from ChangePosition = 0 to MechanicalDebridement =
 * 18, each with a Turkish description text. The early members have short method names. The later
 * ones have full sentences that record a specific step as done.
 */
using System.ComponentModel;

namespace Lanronix.SivitCare.Ef.Entities.Enums;

public enum PressureSoreTreatmentMethod
{
    /// <summary>
    /// ChangePosition is 0, so an unset field reads as this method.
    /// </summary>
    [Description("Posizyon Değişimi")]
    ChangePosition = 0,

    [Description("Havalı Yatak Kullanımı")]
    AirMattressUse,

    [Description("İlaç Tedavisi")]
    Medication,

    [Description("Beslenmenin Düzenlenmesi")]
    RegulationOfNutrition,

    /// <summary>
    /// WoundDressing (4) and WoundDressingUsed (15) are separate values with separate descriptions.
    /// </summary>
    [Description("Yara Pansumanı")]
    WoundDressing,

    [Description("Cerrahi Debridman")]
    SurgicalDebridement,

    /// <summary>
    /// From DrySkin (6) onward, each description states the care step as something already carried
    /// out.
    /// </summary>
    [Description("Kuru Cilt Nemlendirici Kremle Nemlendirildi")]
    DrySkin,

    [Description("Islak cilt silinerek kurulandı")]
    WetSkin,

    [Description("Riskli bölgelere masaj yapıldı")]
    RiskyAreasWereMassaged,

    [Description("Yatak örtüsünde oluşan katlantılar ve karışıklıklar kontrol edildi")]
    BedspreadWereChecked,

    [Description("Vücudun birbirini temas eden bölgeleri sık sık kontrol edildi, birbirine temas eden bölgelerin arasına yastık konuldu")]
    PillowPlaced,

    [Description("Mümkün olduğu ölçüde hastanın yaşama katılma ve kendi ile ilgili  faaliyetlere katılması sağlandı")]
    Encouraged,

    [Description("Ağrı değerlendirmesi yapıldı")]
    PainAssessmentPerformed,

    [Description("Yara yeri irrigasyonu yapıldı")]
    WoundIrrigationWasPerformed,

    [Description("Temizlenmiş yara yüzeyine antibiyotikli - gümüş sülfadiazin pomad kullanıldı")]
    CleanedWoundSurface,

    [Description("Yara örtüsü kullanıldı")]
    WoundDressingUsed,

    [Description("Enzimatik debridman (kollogenaz) Yapıldı")]
    EnzymaticDebridement,

    [Description("Proteolitik enzimler (hidrojeller,hidrokolloidler,hidrofiberler) kullanıldı")]
    ProteolyticEnzymes,

    /// <summary>
    /// MechanicalDebridement is last, at 18; new steps must go after it to keep existing numbers.
    /// </summary>
    [Description("Mekanik debridman (SF, povidon iyot, asetik asit ve sodyum hipoklorit) yapıldı")]
    MechanicalDebridement
}

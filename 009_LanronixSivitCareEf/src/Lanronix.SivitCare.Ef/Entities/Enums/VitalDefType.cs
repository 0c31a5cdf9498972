namespace Lanronix.SivitCare.Ef.Entities.Enums;

/// <summary>
/// İzlem tanımının kodu (YB_IZLEM_TANIM.KOD): kurallar, son değerler, USS veri seti ve hekim notu şablonları
/// ({Hr}, {Temp} …) bu kodla bulur. İkinci adlar (HeartRate, Abps, …) aynı kodun diğer yazılışlarıdır.
/// </summary>
public enum VitalDefType
{
    // Monitör
    Hr = 0,
    /// <summary>
    /// Aliases share the code's value, so ToString on such a value may return either name. Compare
    /// codes by value, not by name. Numbers are explicit, so each stays fixed when a member is
    /// added.
    /// </summary>
    HeartRate = Hr,
    AbpS = 1,
    Abps = AbpS,
    AbpD = 2,
    Abpd = AbpD,
    Map = 3,
    Ibps = 4,
    Ibpd = 5,
    Spo2 = 6,
    Resp = 7,
    RespirationRate = Resp,
    Temp = 8,
    Temperature = Temp,
    CentralVenousPressure = 9,
    Ekg = 10,
    Petco2 = 11,

    // Ventilatör
    Vt = 12,
    TidalVolume = Vt,
    Frequency = 13,
    Fio2 = 14,
    Peep = 15,
    Peak = 16,

    // Kan gazı ve laboratuvar
    Ph = 17,
    PaO2 = 18,
    PaCo2 = 19,
    Hco3 = 20,
    Bd = 21,
    Lactate = 22,
    Glucose = 23,
    Wbc = 24,

    // Antropometrik ölçüm
    LastHeight = 25,
    LastWeight = 26,

    // Skor ve cihaz alarmı parametreleri
    SofaScore = 27,
    VitalUp = 28,
    VitalDown = 29
}

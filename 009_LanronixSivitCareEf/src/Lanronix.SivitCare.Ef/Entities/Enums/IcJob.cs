namespace Lanronix.SivitCare.Ef.Entities.Enums;

/// <summary>Yoğun bakım iş kuralları (IC_JOB_RULES) ve hemşire iş atamaları (IC_JOB_ASSIGN) sabitleri.</summary>
public static class IcJob
{
    /// <summary>Kuralın ürettiği iş: doldurulacak skor (ScoreType ile aynı sıra).</summary>
    public enum JobType
    {
        /// <summary>
        /// Values 0–14 match TriggerTimeType name for name, so a new score must be added to both at
        /// the same position.
        /// </summary>
        Apache = 0,
        Euro,
        Saps,
        Sofa,
        Prism,
        Apgar,
        Snap2,
        Egfr,
        CasusAdditive,
        CasusLogistic,
        BradenPressure,
        Gks,
        Pelod,
        Ema,
        QSofa
    }

    /// <summary>Kuralın çalıştığı olay: bir skorun kaydı ya da başka bir işlem.</summary>
    public enum TriggerTimeType
    {
        Apache = 0,
        Euro,
        Saps,
        Sofa,
        Prism,
        Apgar,
        Snap2,
        Egfr,
        CasusAdditive,
        CasusLogistic,
        BradenPressure,
        Gks,
        Pelod,
        Ema,
        QSofa,
        /// <summary>Hasta yatışı (kabul) sırasında bir kez.</summary>
        Onetime,
        /// <summary>Basınç yarası eklendi.</summary>
        BasiYarasiEkleme,
        /// <summary>Basınç yarası değerlendirildi (görüldü).</summary>
        BasiYarasiGorme,
        /// <summary>Ödem takibi eklendi.</summary>
        EdemaAdding,
        /// <summary>İnvaziv girişim kaydı tamamlandı.</summary>
        RegistrationCompleted,
        /// <summary>İtaki düşme riski (v2) değerlendirmesi eklendi.</summary>
        OperationHasBeenAdded,
        /// <summary>Harizmi düşme riski skala ölçeği eklendi.</summary>
        Risk_Skala_Olcegi
    }

    /// <summary>Süre birimi.</summary>
    public enum TimeType
    {
        /// <summary>
        /// Minute is 0, so an unset unit reads as minutes.
        /// </summary>
        Minute = 0,
        Hour,
        Day
    }

    /// <summary>
    /// İşin kime atandığı. JobAssignSvc: 0 herkes; 1 tüm hekimler, 2 hastanın hekimi; 3 tüm hemşireler, 4 hastanın hemşiresi.
    /// </summary>
    public enum JobAssignType
    {
        All = 0,
        Doctors = 1,
        PatientDoctor = 2,
        Nurses = 3,
        PatientNurse = 4
    }

    /// <summary>İşin başlangıç zamanının hesaplandığı tarih.</summary>
    public enum JobStartTimeType
    {
        /// <summary>
        /// DiagnosisConfirmDate is 0, so it is the default when unset.
        /// </summary>
        DiagnosisConfirmDate = 0,
        FileDate,
        ProcessDate
    }
}

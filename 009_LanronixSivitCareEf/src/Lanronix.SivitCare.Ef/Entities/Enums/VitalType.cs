namespace Lanronix.SivitCare.Ef.Entities.Enums;

/// <summary>İzlem tanımının türü (YB_IZLEM_TANIM.TIP).</summary>
public enum VitalType
{
    /// <summary>Vital bulgu</summary>
    Vital = 0,
    /// <summary>Aldığı - çıkardığı</summary>
    Io,
    /// <summary>Laboratuvar</summary>
    Lab,
    /// <summary>Antropometrik ölçüm</summary>
    AntropometricMeasurement,
    /// <summary>Cihaz parametresi</summary>
    Parameter,
    /// <summary>Evde bakım</summary>
    HomeCare,
    /// <summary>Hekim muayene bilgisi</summary>
    DoctorExamInfo
}

/*
 * Service workflow states from -5 to 7, each with a Turkish description text. Negative values
 * cover report and film release states, 0 is a pending sample, and positive values cover later
 * processing and outcomes.
 */
using System.ComponentModel;

namespace Lanronix.SivitCare.Ef.Entities.Enums;

public enum PatientServiceStatus
{
    [Description("Rapor Onaylı")]
    ReportApproved = -5,

    [Description("Rapor Çıktı")]
    ReportReleased = -4,

    [Description("Film Çıktı")]
    ITReleased = -3,

    [Description("Film Çıkmadı")]
    ITNotReleased = -2,

    [Description("Gönderme Tarihi Boş")]
    SendDateBlank = -1,

    /// <summary>
    /// SamplePending is 0, so default(PatientServiceStatus) and any unset field read as awaiting a
    /// sample.
    /// </summary>
    [Description("Numune Bekleniyor")]
    SamplePending = 0,

    [Description("Çalışma Bekleniyor")]
    OperationPending = 1,


    [Description("Cihazda Çalışılıyor")]
    WorkingOnDevice = 2,

    [Description("Onay Bekleniyor")]
    AwaitingApproval = 3,

    [Description("Onaylı")]
    Approved = 4,

    [Description("Servis Onaylı")]
    ServiceApproved = 5,
    /// <summary>
    /// This attribute still applies to SampleCanceled (6) even though a blank line separates them.
    /// </summary>
    [Description("Numune İptal edildi")]

    SampleCanceled = 6,
    [Description("Numune Kabul edilmemiş")]
    SampleNotAccepted = 7
}

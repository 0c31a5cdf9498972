namespace Lanronix.SivitCare.Api.Model.Dto.Request;

/// <summary>
/// Not a RaldezaDto. SerialNo, not a device id, identifies the device.
/// </summary>
public class DeviceBedReq
{
    /// <summary>
    /// Database patient ID
    /// </summary>
    public int PatientId { get; set; }

    /// <summary>
    /// Cihaz seri numarası olarak servis sorgusunda kullanılmaktadır.
    /// </summary>
    public string SerialNo { get; set; }
}

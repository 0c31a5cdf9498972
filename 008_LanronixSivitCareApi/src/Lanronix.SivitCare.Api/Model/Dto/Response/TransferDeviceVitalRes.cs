namespace Lanronix.SivitCare.Api.Model.Dto.Response;

/// <summary>
/// Device data from DeviceRes, together with the vitals it reports, each vital with its codes.
/// </summary>
public class TransferDeviceVitalRes : DeviceRes
{
    /// <summary>
    /// Array of vitals
    /// </summary>
    public IEnumerable<VitalCodeRes> Vitals { get; set; }
}

using LanroNix.Model.Dto.Abstractions;

namespace Lanronix.SivitCare.Api.Model.Dto.Request;

/// <summary>
/// Both ids are non-nullable, so an omitted id binds as 0 rather than null.
/// </summary>
public class BedDeviceMatchReq : RaldezaDto
{
    /// <summary>
    /// Bed ID
    /// </summary>
    public int BedId { get; set; }

    /// <summary>
    /// Device ID
    /// </summary>
    public int DeviceId { get; set; }
}

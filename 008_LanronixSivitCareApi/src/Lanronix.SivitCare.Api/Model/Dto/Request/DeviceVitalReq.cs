using LanroNix.Model.Dto.Abstractions;
using Lanronix.SivitCare.Ef.Entities.Enums;

namespace Lanronix.SivitCare.Api.Model.Dto.Request;

/// <summary>
/// DeviceType here is a plain int, not the DeviceType enum used in DeviceReq. Active binds as false
/// when omitted.
/// </summary>
public class DeviceVitalReq : RaldezaDto
{
    /// <summary>
    /// Device Id
    /// </summary>
    public int DeviceId { get; set; }

    /// <summary>
    /// Vital Id
    /// </summary>
    public int VitalId { get; set; }

    /// <summary>
    /// Device Type
    /// </summary>
    public int DeviceType { get; set; }

    /// <summary>
    /// Vital Device Code
    /// </summary>
    public string VitalDeviceCode { get; set; }

    /// <summary>
    /// Record Date
    /// </summary>
    public DateTime RecordDate { get; set; }

    /// <summary>
    /// Is Active
    /// </summary>
    public bool Active { get; set; }
}

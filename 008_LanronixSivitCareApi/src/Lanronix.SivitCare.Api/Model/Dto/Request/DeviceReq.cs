using LanroNix.Model.Dto.Abstractions;
using Lanronix.SivitCare.Ef.Entities.Enums;

namespace Lanronix.SivitCare.Api.Model.Dto.Request;

/// <summary>
/// ConType selects which address fields apply: ClientIp, ClientPort and ServerPort for a socket,
/// PcName for Com or Usb. DeviceType is non-nullable, and Active binds as false when omitted.
/// </summary>
public class DeviceReq : RaldezaDto
{
    /// <summary>
    /// Device Code
    /// </summary>
    public int? LanronixId { get; set; }
    
    /// <summary>
    /// ConType = Socket, Com or Usb
    /// </summary>
    public DeviceConType? ConType { get; set; }

    /// <summary>
    /// For socket
    /// </summary>
    public string ClientIp { get; set; }

    /// <summary>
    /// For socket
    /// </summary>
    public int? ClientPort { get; set; }

    /// <summary>
    /// For socket
    /// </summary>
    public int? ServerPort { get; set; }

    /// <summary>
    /// For Com or Usb
    /// </summary>
    public string PcName { get; set; }

    /// <summary>
    /// Type of device
    /// </summary>
    public DeviceType DeviceType { get; set; }

    /// <summary>
    /// Model of device
    /// </summary>
    public string Model { get; set; }

    /// <summary>
    /// Trademark of device
    /// </summary>
    public string Trademark { get; set; }

    /// <summary>
    /// Serial No of the device for udi barcode
    /// </summary>
    public string SerialNo { get; set; }

    /// <summary>
    /// Device is Active
    /// </summary>
    public bool Active { get; set; }
}

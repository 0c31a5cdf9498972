using LanroNix.Model.Dto.Abstractions;

namespace Lanronix.SivitCare.Api.Model.Dto.Request;

/// <summary>
/// An omitted AddBedService binds as false, so no extra bed is requested unless the client sets it.
/// </summary>
public class CareLevelReq : RaldezaDto
{
    /// <summary>
    /// Bakım Seviyesi
    /// </summary>
    public int Level { get; set; }

    /// <summary>
    /// Protocol No / Okulda Id
    /// </summary>
    public int PreRegisterId { get; set; }

    /// <summary>
    /// Yatış noktasına ek yatak ekleme (2-3-4.Yatak)
    /// </summary>
    public bool AddBedService { get; set; }
}

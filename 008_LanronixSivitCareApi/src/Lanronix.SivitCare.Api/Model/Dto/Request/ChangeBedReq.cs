using LanroNix.Model.Dto.Abstractions;

namespace Lanronix.SivitCare.Api.Model.Dto.Request;

/// <summary>
/// Neither id is nullable, so an omitted one binds as 0.
/// </summary>
public class ChangeBedReq : RaldezaDto
{
    /// <summary>
    /// Protocol No/Okulda Id
    /// </summary>
    public int PreRegisterId { get; set; }

    /// <summary>
    /// Yatak Id
    /// </summary>
    public int NewBedId { get; set; }
}

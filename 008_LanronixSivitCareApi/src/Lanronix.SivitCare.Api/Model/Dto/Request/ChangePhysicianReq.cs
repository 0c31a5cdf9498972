using LanroNix.Model.Dto.Abstractions;

namespace Lanronix.SivitCare.Api.Model.Dto.Request;

/// <summary>
/// Both ids are non-nullable and bind as 0 when omitted.
/// </summary>
public class ChangePhysicianReq : RaldezaDto
{
    /// <summary>
    /// Protocol No / Okulda Id
    /// </summary>
    public int PreRegisterId { get; set; }

    /// <summary>
    /// Doktor Id'si
    /// </summary>
    public int PhysicianId { get; set; }
}

using LanroNix.Model.Dto.Abstractions;

namespace Lanronix.SivitCare.Api.Model.Dto.Request;

/// <summary>
/// JobAssignId is not nullable, so an omitted value binds as 0.
/// </summary>
public class ApplyJobAssignDto : RaldezaDto
{
    /// <summary>
    /// İşlem Atama Id
    /// </summary>
    public int JobAssignId { get; set; }
}

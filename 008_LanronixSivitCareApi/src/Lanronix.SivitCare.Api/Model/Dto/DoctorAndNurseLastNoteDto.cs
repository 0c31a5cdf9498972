/*
 * Bundles the latest doctor note and the latest nurse evaluation into one response object.
 */
using LanroNix.Model.Dto.Abstractions;

namespace Lanronix.SivitCare.Api.Model.Dto;

public class DoctorAndNurseLastNoteDto : RaldezaDto
{
    /// <summary>
    /// Either part may be unset when no such note exists, since nothing here enforces presence.
    /// </summary>
    public DoctorNoteDto DoctorNote { get; set; }
    public NurseEvaluationDto NurseNote { get; set; }
}

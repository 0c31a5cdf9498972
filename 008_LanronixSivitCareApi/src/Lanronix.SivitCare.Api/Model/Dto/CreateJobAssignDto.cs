/*
 * Carries the input for assigning a job to a pre-registration over a date span, which may be
 * open-ended.
 */
using LanroNix.Model.Dto.Abstractions;

namespace Lanronix.SivitCare.Api.Model.Dto;

public class CreateJobAssignDto : RaldezaDto
{
    public int JobId { get; set; }
    public int PreRegisterId { get; set; }
    public DateTime StartDate { get; set; }
    /// <summary>
    /// Null leaves the assignment without an end date.
    /// </summary>
    public DateTime? EndDate { get; set; }
}

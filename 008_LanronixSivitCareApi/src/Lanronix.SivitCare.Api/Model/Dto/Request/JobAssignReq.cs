/*
 * Assigns one job to one pre-registration by their ids.
 */
using LanroNix.Model.Dto.Abstractions;

namespace Lanronix.SivitCare.Api.Model.Dto.Request;

public class JobAssignReq : RaldezaDto
{
    public int PreRegisterId { get; set; }
    public int JobId { get; set; }
}

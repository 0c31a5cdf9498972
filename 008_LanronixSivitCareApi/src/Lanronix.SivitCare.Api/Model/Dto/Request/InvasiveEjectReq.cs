/*
 * Names an invasive record by Id together with a Reason string.
 */
using LanroNix.Model.Dto.Abstractions;

namespace Lanronix.SivitCare.Api.Model.Dto.Request;

public class InvasiveEjectReq : RaldezaDto
{
    public int Id { get; set; }
    public string Reason { get; set; }
}

/*
 * Holds one nurse evaluation text for a protocol along with its date and user.
 */
using LanroNix.Model.Dto.Abstractions;

namespace Lanronix.SivitCare.Api.Model.Dto;

public class NurseEvaluationDto: RaldezaDto
{
    public int Id { get; set; }
    public int ProtocolNo { get; set; }

    public string? Evaluation { get; set; }
    public DateTime? Date { get; set; }
    public string? User { get; set; }
}

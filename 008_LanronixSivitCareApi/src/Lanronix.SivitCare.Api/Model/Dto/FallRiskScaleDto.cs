/*
 * Represents one recorded fall-risk scale evaluation for a pre-registration, with the evaluation
 * type, evaluator, warnings and total score.
 */
using LanroNix.Model.Dto.Abstractions;

namespace Lanronix.SivitCare.Api.Model.Dto;

public class FallRiskScaleDto : RaldezaDto
{
    public int Id { get; set; }
    public DateTime? RecordDate { get; set; }
    public int PreRegisterId { get; set; }
    /// <summary>
    /// Written with a qualified name because the Enums namespace is not imported in this file.
    /// </summary>
    public Ef.Entities.Enums.DegerlendirmeTuru? EvaluationType { get; set; }
    public int? Evaluative { get; set; }
    public int? ScaleType { get; set; }
    public string? User { get; set; }
    public int? Warnings { get; set; }
    public string? Description { get; set; }
    public int? ProtocolNo { get; set; }
    /// <summary>
    /// Score is required, while the evaluation metadata around it is all nullable.
    /// </summary>
    public int Score { get; set; }
}

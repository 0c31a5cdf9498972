/*
 * Carries one fall-risk factor with its group, sort order and score values.
 */
using LanroNix.Model.Dto.Abstractions;

namespace Lanronix.SivitCare.Api.Model.Dto;

public class FallRiskFactorDto : RaldezaDto
{
    /// <summary>
    /// Unlike most Ids in these DTOs, this one is decimal.
    /// </summary>
    public decimal Id { get; set; }
    public int? GroupType { get; set; }
    public int? Sorting { get; set; }
    public string? Name { get; set; }

    public int? ScaleScore { get; set; }
    public int? Score { get; set; }
}

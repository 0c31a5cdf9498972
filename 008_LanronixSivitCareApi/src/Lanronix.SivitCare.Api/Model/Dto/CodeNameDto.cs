/*
 * Describes a coded lookup item as a code paired with its description.
 */
using LanroNix.Model.Dto.Abstractions;

namespace Lanronix.SivitCare.Api.Model.Dto;

/// <summary>
/// FallRiskPrecautionDto extends this type, so any member added here also appears there.
/// </summary>
public class CodeNameDto:RaldezaDto
{
    public string Code { get; set; }
    public string Description { get; set; }
}

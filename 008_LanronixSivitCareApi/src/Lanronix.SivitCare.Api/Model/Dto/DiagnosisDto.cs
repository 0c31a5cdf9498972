/*
 * Pairs a diagnosis code with its name.
 */
using LanroNix.Model.Dto.Abstractions;

namespace Lanronix.SivitCare.Api.Model.Dto;

public class DiagnosisDto : RaldezaDto
{
    public string Code { get; set; }
    public string Name { get; set; }
}

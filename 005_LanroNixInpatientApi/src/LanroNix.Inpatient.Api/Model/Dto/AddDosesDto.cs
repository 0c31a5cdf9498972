/*
 * Pairs an add-dose request entry with an OrderBaseResponseDto for its result, as a single
 * RaldezaDto.
 */
using LanroNix.Inpatient.Api.Model.Dto.Base;
using LanroNix.Inpatient.Api.Model.Dto.Entry;
using LanroNix.Model.Dto.Abstractions;

namespace LanroNix.Inpatient.Api.Model.Dto;

public class AddDosesDto : RaldezaDto
{
    public AddDoseRequestEntry Entry { get; set; }
    public OrderBaseResponseDto Response { get; set; }
}

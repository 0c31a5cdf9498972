/*
 * Defines one nurse care item with description text and an optional display order.
 */
using LanroNix.Model.Dto.Abstractions;

namespace Lanronix.SivitCare.Api.Model.Dto;

public class NurseCareDefinitionDto : RaldezaDto
{
    public int Id { get; set; }
    public string Description { get; set; }
    public int? Order { get; set; }
}

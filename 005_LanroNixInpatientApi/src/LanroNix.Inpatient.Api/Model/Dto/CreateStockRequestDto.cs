/*
 * Reports whether a stock request was created, along with a message.
 */
using LanroNix.Model.Dto.Abstractions;

namespace LanroNix.Inpatient.Api.Model.Dto;

public class CreateStockRequestDto : RaldezaDto
{
    public bool Success { get; set; }
    public string Message { get; set; }
}

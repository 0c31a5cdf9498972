/*
 * Names one prescription detail and the Aktif flag to set on it.
 */
using LanroNix.Model.Dto.Abstractions;

namespace LanroNix.Inpatient.Api.Model.Dto;

public class RequestActionDto : RaldezaDto
{
    public decimal PrescriptionDetailId { get; set; }
    public bool Aktif { get; set; }
}

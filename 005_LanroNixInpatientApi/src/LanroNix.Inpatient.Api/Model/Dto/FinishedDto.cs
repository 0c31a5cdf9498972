using LanroNix.Model.Dto.Abstractions;

namespace LanroNix.Inpatient.Api.Model.Dto;

/// <summary>
/// PrescriptionDetailId is decimal; an unset Finished arrives as false.
/// </summary>
public class FinishedDto : RaldezaDto
{
    /// <summary>
    /// Reçete detay id
    /// </summary>
    public decimal PrescriptionDetailId { get; set; }

    /// <summary>
    /// Will be active or deactive
    /// </summary>
    public bool Finished { get; set; }
}

using LanroNix.Model.Dto.Abstractions;

namespace LanroNix.Inpatient.Api.Model.Dto;

/// <summary>
/// An unset DetailId stays 0, the decimal default.
/// </summary>
public class ApplyCancelEntry : RaldezaDto
{
    /// <summary>
    /// Order apply details id.
    /// </summary>
    public decimal DetailId { get; set; }
}

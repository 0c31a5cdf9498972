using LanroNix.Model.Dto.Abstractions;

namespace Lanronix.SivitCare.Api.Model.Dto.Response;

/// <summary>
/// Codes lists the device codes mapped to the vital Id and may be empty.
/// </summary>
public class VitalCodeRes : RaldezaDto
{
    /// <summary>
    /// Vital ID
    /// </summary>
    public int Id { get; set; }

    /// <summary>
    /// Vital Device Name
    /// </summary>
    public string Name { get; set; }

    /// <summary>
    /// Vital Codes
    /// </summary>
    public IEnumerable<string> Codes { get; set; }
}

using LanroNix.Model.Dto.Abstractions;
using Lanronix.SivitCare.Ef.Entities.Enums;

namespace Lanronix.SivitCare.Api.Model.Dto.Response;

/// <summary>
/// One chart point. VitalValue is a string, so any numeric parsing is left to the consumer, and
/// VitalCode may be null.
/// </summary>
public class SocketChartDataRes : RaldezaDto
{
    /// <summary>
    /// Vital Code
    /// </summary>
    public VitalDefType? VitalCode { get; set; }

    /// <summary>
    /// Vital Name
    /// </summary>
    public string VitalName { get; set; }

    /// <summary>
    /// Vital Value
    /// </summary>
    public string VitalValue { get; set; }

    /// <summary>
    /// Protocol No
    /// </summary>
    public int ProtocolNo { get; set; }

    /// <summary>
    /// Time
    /// </summary>
    public DateTime Time { get; set; }
}

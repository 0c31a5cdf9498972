using LanroNix.Model.Dto.Abstractions;
using Lanronix.SivitCare.Ef.Entities.Enums;

namespace Lanronix.SivitCare.Api.Model.Dto.Request;

/// <summary>
/// Time has no initializer here, so an omitted value binds as DateTime.MinValue. LabResultFlag
/// likewise binds as its zero member, while DefinitionId and AtcId stay null.
/// </summary>
public class CreateVitalParametersDetailReq : RaldezaDto
{
    /// <summary>
    /// Vital İd
    /// </summary>
    public int? DefinitionId { get; set; }

    public VitalDefType? VitalDefType { get; set; }

    /// <summary>
    /// Varsayılan olarak DateTime.UtcNow eklenmiştir
    /// </summary>
    public DateTime Time { get; set; }

    /// <summary>
    /// Value
    /// </summary>
    public string Value { get; set; }

    /// <summary>
    /// Device ID
    /// </summary>
    public int DeviceId { get; set; }

    /// <summary>
    /// Okulda ID
    /// </summary>
    public int PreRegisterId { get; set; }

    /// <summary>
    /// Açıklama 
    /// </summary>
    public string Description { get; set; }

    /// <summary>
    /// Lab Result Flag
    /// </summary>

    public LabResultFlag LabResultFlag { get; set; }

    /// <summary>
    /// ATC Id
    /// </summary>
    public int? AtcId { get; set; }
}

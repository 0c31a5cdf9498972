using Lanronix.SivitCare.Api.Model.Enums;
using Lanronix.SivitCare.Ef.Entities.Enums;

namespace Lanronix.SivitCare.Api.Model.Dto.Request;

public class DeviceAlarmReq
{
    /// <summary>
    /// DM DEVICE id
    /// </summary>
    public int DeviceId { get; set; }

    /// <summary>
    /// DM VITAL_DEFINITION devicetype
    /// </summary>
    public DeviceAlarmType DeviceAlarmType { get; set; }

    /// <summary>
    /// Non-nullable enum, so an omitted PriorityType binds as its zero member and every alarm
    /// carries some priority.
    /// </summary>
    public PriorityType PriorityType { get; set; }
    /// <summary>
    /// Alarm Description
    /// </summary>
    public string Description { get; set; }
}

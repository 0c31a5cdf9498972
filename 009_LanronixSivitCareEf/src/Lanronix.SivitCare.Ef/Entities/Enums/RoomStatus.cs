/*
 * Room states from Undefined = 0 to Dirty = 5, with Turkish description texts and one alias value.
 */
using System.ComponentModel;

namespace Lanronix.SivitCare.Ef.Entities.Enums;

public enum RoomStatus
{
    [Description("Tanımsız")]
    Undefined = 0,
    [Description("Boş")]
    Vacant,
    [Description("Dolu")]
    Occupied,
    [Description("Arızalı")]
    Defective,
    [Description("Rezerve")]
    ReservedRoom,
    /// <summary>
    /// Empty equals Vacant (1) and Dirty is ReservedRoom + 1 = 5; Enum.ToString on 1 may return
    /// either Vacant or Empty.
    /// </summary>
    [Description("Boş")] Empty = Vacant,
    [Description("Kirli")] Dirty = ReservedRoom + 1
}

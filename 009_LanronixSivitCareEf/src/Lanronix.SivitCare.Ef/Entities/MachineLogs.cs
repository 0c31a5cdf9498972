/*
 * Entity for a connected-device log row in MACHINE_LOGS; ConnectedDeviceId is nullable, so a log
 * row can exist without a device.
 */
using LanroNix.EntityFrameworkCore.Abstractions;
using LanroNix.Model.Interfaces;

namespace Lanronix.SivitCare.Ef.Entities;

/// <summary>Bağlı cihaz kayıtları.</summary>
public class MachineLogs : RaldezaEntity, IRaldezaIntId
{
    public int? ConnectedDeviceId { get; set; }
    public DateTime EklenenZaman { get; set; }
    public int? Deleted { get; set; }
    public int Id { get; set; }
}

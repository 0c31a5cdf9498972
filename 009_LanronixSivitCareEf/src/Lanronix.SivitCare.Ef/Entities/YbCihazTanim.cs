/*
 * Describes one YbCihazTanim device: brand, model, DeviceType, activity flag, connection details
 * and serial number. It also has an optional SabitKurumId exposed through ISabitKurumId.
 */
using LanroNix.EntityFrameworkCore.Abstractions;
using LanroNix.Model.Interfaces;
using Lanronix.SivitCare.Ef.Entities.Enums;
using Lanronix.SivitCare.Ef.Entities.Interface;

namespace Lanronix.SivitCare.Ef.Entities;

public class YbCihazTanim : RaldezaEntity, IRaldezaIntId, ISabitKurumId
{
    public string MarkaAdi { get; set; }

    public string ModelAdi { get; set; }

    public DeviceType CihazTuru { get; set; }

    public int Aktif { get; set; }

    public int? LanronixCihazId { get; set; }

    public string PcAdi { get; set; }

    /// <summary>
    /// TcpClIp is a string and the ports are int?, and this class checks neither the address form
    /// nor the port range.
    /// </summary>
    public string TcpClIp { get; set; }

    public int? TcpClPort { get; set; }

    public int? TcpServPort { get; set; }

    /// <summary>
    /// BaglantiTuru is a nullable DeviceConType, so a row may carry no connection type at all.
    /// </summary>
    public DeviceConType? BaglantiTuru { get; set; }

    public string SeriNo { get; set; }

    public string CihazAdi { get; set; }

    public int? ZilUc { get; set; }
    public int Id { get; set; }

    public int? SabitKurumId { get; set; }
    public YbCihazTanim() { }
}

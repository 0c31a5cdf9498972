/*
 * Holds device counters grouped by DeviceType as six plain integers, with no computed relation
 * between them in this type.
 */
using Lanronix.SivitCare.Ef.Entities.Enums;
using LanroNix.Model.Dto.Abstractions;

namespace Lanronix.SivitCare.Api.Model.Dto;

public class DeviceSummaryDto : RaldezaDto
{
    /// <summary>
    /// Counters are meaningful per device type, so each instance holds one type's totals.
    /// </summary>
    public DeviceType DeviceType { get; set; }
    public int Total { get; set; }
    public int Connected { get; set; }
    public int Count { get; set; }
    public int ActiveCount { get; set; }
    public int PassiveCount { get; set; }
}

/*
 * Holds one row of a device summary, combining patient, room and bed placement with a device's
 * type, model and counters.
 */
using Lanronix.SivitCare.Ef.Entities.Enums;
using LanroNix.Model.Dto.Abstractions;

namespace Lanronix.SivitCare.Api.Model.Dto;

/// <summary>
/// Unlike DeviceSummaryDto, this adds patient and location fields, all nullable, so a row can exist
/// without a patient or room.
/// </summary>
public class DeviceSummaryDetailDto : RaldezaDto
{
    public string? PatientName { get; set; }
    public string? PatientSurname { get; set; }
    public DeviceType DeviceType { get; set; }
    public string? DeviceName { get; set; }
    public string? RoomNo { get; set; }
    public string? BedNo { get; set; }
    /// <summary>
    /// ModelName is the only non-nullable string here.
    /// </summary>
    public string ModelName { get; set; }
    public int Count { get; set; }
    public int ActiveCount { get; set; }
    public int PassiveCount { get; set; }
}

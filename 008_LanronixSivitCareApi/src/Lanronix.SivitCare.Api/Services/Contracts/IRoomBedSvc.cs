/*
 * Declares room-bed queries, optionally filtered by RoomStatus, and bed status updates. It also
 * covers the links between beds, devices and visits: matching a device serial number to a patient,
 * resolving a serial to a bed id, and adding or removing a bed-device pair.
 */
using Lanronix.SivitCare.Api.Model.Dto;
using Lanronix.SivitCare.Ef.Entities.Enums;
using LanroNix.Model.Dto;

#pragma warning disable CS8618
namespace Lanronix.SivitCare.Api.Services.Contracts;

public interface IRoomBedSvc
{
    Task<StatusDto<IEnumerable<RoomBedDetailInfoDto>>> GetDetailInfoAsync();
    Task<StatusDto<IEnumerable<RoomBedDto>>> GetAllAsync(RoomStatus? roomStatus);
    Task<StatusDto> DeviceMatchAsync(int patientId, string serialNo);
    /// <summary>
    /// The bed id comes back as an int payload inside the status.
    /// </summary>
    Task<StatusDto<int>> GetDeviceBedIdAsync(string serialNo);
    Task<StatusDto> UpdateStatus(int id, RoomStatus roomStatus);
    Task<StatusDto<IEnumerable<RoomBedDeviceDto>>> GetByVisitIdAsync(int visitId);
    Task<StatusDto> AddBedDeviceAsync(int bedId, int deviceId);
    Task<StatusDto> RemoveBedDeviceAsync(int bedId, int deviceId);
}

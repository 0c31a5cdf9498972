/*
 * Declares listing, adding and removing of devices linked to a patient visit.
 */
using Lanronix.SivitCare.Api.Model.Dto.Request;
using Lanronix.SivitCare.Api.Model.Dto.Response;
using Lanronix.SivitCare.Api.Services.Base;
using LanroNix.Model.Dto;

namespace Lanronix.SivitCare.Api.Services.Contracts;
public interface IPatientDeviceSvc
{
    /// <summary>
    /// The listing is keyed by visit id, and onlyConnected lets a caller request only connected
    /// devices.
    /// </summary>
    Task<StatusDto<IEnumerable<PatientDeviceRes>>> GetAllAsync(int visitId, bool onlyConnected);
    Task<StatusDto<PatientDeviceRes>> AddAsync(PatientDeviceReq dto);
    Task<StatusDto> RemoveAsync(int id);
}

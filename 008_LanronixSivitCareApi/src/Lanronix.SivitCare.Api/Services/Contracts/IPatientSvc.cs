/*
 * Declares the patient operations: lookups by search key, id or visit id, department lists,
 * photos, allergies and devices, plus the transfer, discharge, admission and order-date actions
 * that change a stay. Every method is asynchronous and returns a StatusDto, so callers read any
 * payload from that wrapper.
 */
using Lanronix.SivitCare.Api.Model.Dto;
using Lanronix.SivitCare.Api.Model.Dto.Request;
using Lanronix.SivitCare.Api.Model.Dto.Response;
using LanroNix.Model.Dto;

#pragma warning disable CS8618
namespace Lanronix.SivitCare.Api.Services.Contracts;

public interface IPatientSvc
{
    Task<StatusDto<IEnumerable<PatientRes>>> GetSearchAsync(string key);
    Task<StatusDto<PatientRes>> GetByIdAsync(int id);
    Task<StatusDto<PatientRes>> GetByVisitIdAsync(int visitId);
    /// <summary>
    /// The accepted flag is passed along with the department id; unlike the search method, this one
    /// returns a List.
    /// </summary>
    Task<StatusDto<List<PatientRes>>> GetPatientAsync(int departmentId, bool accepted);
    Task<StatusDto<IEnumerable<PatientRes>>> GetPatientDischargeAsync(PatientDischargeFilterReq dto);
    /// <summary>
    /// Photo bytes travel as a raw byte array in both directions, and SetPhotoAsync answers with a
    /// bare status and no payload.
    /// </summary>
    Task<StatusDto<byte[]>> GetPhotoAsync(int id);
    Task<StatusDto> SetPhotoAsync(int id, byte[] data);
    Task<StatusDto<IEnumerable<AllergiesRes>>> GetAllergiesAsync(int patientId);
    Task<StatusDto<IEnumerable<DeviceRes>>> GetDevicesAsync(int visitId);
    Task<StatusDto<LisFileIdRes>> GetLisFileId(int patientId);
    /// <summary>
    /// A transfer takes a full request object, but discarding one needs only the preRegisterId.
    /// </summary>
    Task<StatusDto> TransferAsync(PatientTransferReq dto);
    Task<StatusDto> DiscardTransferAsync(int preRegisterId);
    /// <summary>
    /// Discharge, discharge preparation and discard-discharge return a string-to-string dictionary
    /// inside the status, while the control and cancel calls return a bare status.
    /// </summary>
    Task<StatusDto<Dictionary<string, string>>> DischargeAsync(PatientDischargeReq dto);
    Task<StatusDto<Dictionary<string, string>>> DischargePreparationAsync(PatientDischargePreparationReq dto);
    Task<StatusDto<Dictionary<string, string>>> DiscardDischargeAsync(int preRegisterId);
    Task<StatusDto> DischargeControlAsync(PatientDischargeReq dto);
    Task<StatusDto> DischargeCancelAsync(int visitId);
    Task<StatusDto> DischargePreprationCancelAsync(int visitId);
    Task<StatusDto> PatientMakeSureDischarge(PatientMakeSureDischargeReq req);
    Task<StatusDto<int>> HseAsync(HseReq req);
    Task<StatusDto<bool>> AdmissionAsync(PatientAdmissionReq dto);
    Task<StatusDto> UpdateOrderDateAsync(UpdateOrderDateReq dto);
    Task<StatusDto<PatientDepartmentRes>> GetDepartmentInfo(int preRegisterId);
}

/*
 * Declares visit-level operations: visit history for a patient, lookup and summary by
 * preRegisterId, and reassignment of the physician, responsible physician, nurse or room bed.
 */
using Lanronix.SivitCare.Api.Model.Dto;
using Lanronix.SivitCare.Api.Model.Dto.Request;
using LanroNix.Model.Dto;

#pragma warning disable CS8618
namespace Lanronix.SivitCare.Api.Services.Contracts;

public interface IPatientVisitSvc
{
    Task<StatusDto<IEnumerable<PatientVisitDto>>> GetHistoryAsync(int patientId);
    Task<StatusDto<PatientVisitDto>> GetByIdAsync(int preRegisterId);
    /// <summary>
    /// The summary needs both the patient id and the preRegisterId.
    /// </summary>
    Task<StatusDto<PatientVisitSummaryDto>> GetSummaryAsync(int patientId, int preRegisterId);
    /// <summary>
    /// Both physician changes take the same ChangePhysicianReq, so the request type alone does not
    /// tell them apart.
    /// </summary>
    Task<StatusDto> ChangePhysicianAsync(ChangePhysicianReq dto);
    Task<StatusDto> ChangeResponsiblePhysicianAsync(ChangePhysicianReq dto);
    Task<StatusDto> ChangeNurseAsync(ChangeNurseReq dto);
    Task<StatusDto> ChangeRoomBedAsync(ChangeBedReq dto);
}

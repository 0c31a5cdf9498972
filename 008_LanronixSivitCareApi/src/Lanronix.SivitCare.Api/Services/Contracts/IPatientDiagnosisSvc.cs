/*
 * Declares the contract for patient diagnoses: lookup, filtered listing, adding, removal, and
 * setting the main and approval flags.
 */
using Lanronix.SivitCare.Api.Model.Dto.Request;
using Lanronix.SivitCare.Api.Model.Dto.Response;
using LanroNix.Model.Dto;

namespace Lanronix.SivitCare.Api.Services.Contracts;

public interface IPatientDiagnosisSvc
{
    Task<StatusDto<PatientDiagnosisRes>> GetByIdAsync(int id);
    Task<StatusDto<IEnumerable<PatientDiagnosisRes>>> GetAllAsync(int protocolNo, int patientId, int preRegisterId);
    /// <summary>
    /// Adding returns a collection, so one DiagnosisAddingReq can produce several diagnosis
    /// records.
    /// </summary>
    Task<StatusDto<IEnumerable<PatientDiagnosisRes>>> AddAsync(DiagnosisAddingReq dto);
    Task<StatusDto> RemoveAsync(int id);
    Task<StatusDto> UpdateDiagnosisMainAsync(int id);
    /// <summary>
    /// The approval state is passed explicitly, so the same call can set or clear it.
    /// </summary>
    Task<StatusDto> UpdateDiagnosisApproveAsync(int id, bool approved);
}

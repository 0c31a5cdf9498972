/*
 * Declares the contract for patient restrictions keyed by protocol number, including a read of the
 * latest one.
 */
using Lanronix.SivitCare.Api.Model.Dto.Request;
using Lanronix.SivitCare.Api.Model.Dto.Response;
using LanroNix.Model.Dto;

namespace Lanronix.SivitCare.Api.Services.Contracts;

public interface IPatientRestrictionSvc
{
    Task<StatusDto<IEnumerable<PatientRestrictionRes>>> GetAllAsync(int protocolNo);
    /// <summary>
    /// Returns a single restriction for the protocol number.
    /// </summary>
    Task<StatusDto<PatientRestrictionRes>> GetLatestAsync(int protocolNo);
    Task<StatusDto<PatientRestrictionRes>> GetByIdAsync(int id);
    Task<StatusDto<PatientRestrictionRes>> AddAsync(PatientRestrictionReq req);
    Task<StatusDto<PatientRestrictionRes>> UpdateAsync(int id, PatientRestrictionReq req);
    Task<StatusDto> RemoveAsync(int id);
}

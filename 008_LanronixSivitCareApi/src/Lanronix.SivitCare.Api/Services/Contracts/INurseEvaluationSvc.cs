/*
 * Declares the contract for nurse evaluations, which are grouped by protocol number, plus a
 * shortcut to the latest evaluation.
 */
using Lanronix.SivitCare.Api.Model;
using Lanronix.SivitCare.Api.Model.Dto;
using Lanronix.SivitCare.Api.Model.Dto.Request;
using Lanronix.SivitCare.Api.Services.Base;
using LanroNix.Model.Dto;

namespace Lanronix.SivitCare.Api.Services.Contracts;
public interface INurseEvaluationSvc
{
    /// <summary>
    /// Listing is keyed by protocol number, not by pre-registration id.
    /// </summary>
    Task<StatusDto<IEnumerable<NurseEvaluationDto>>> GetAllAsync(int protocolNo);
    Task<StatusDto<NurseEvaluationDto>> GetByIdAsync(int id);
    Task<StatusDto<NurseEvaluationDto>> AddAsync(NurseEvaluationReq dto);
    Task<StatusDto<NurseEvaluationDto>> UpdateAsync(int id, NurseEvaluationReq dto);
    Task<StatusDto> RemoveAsync(int id);
    /// <summary>
    /// Returns a nullable DTO directly, without a StatusDto wrapper, so callers must handle null
    /// themselves.
    /// </summary>
    Task<NurseEvaluationDto?> GetLastAsync(int protocolNo);
}

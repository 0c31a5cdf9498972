/*
 * Declares the asynchronous calls for FallRiskScale2 assessments, listed per protocol number and
 * read, updated or removed by id.
 */
using Lanronix.SivitCare.Api.Model.Dto.Request;
using Lanronix.SivitCare.Api.Model.Dto.Response;
using LanroNix.Model.Dto;

namespace Lanronix.SivitCare.Api.Services.Contracts;

public interface IFallRiskScale2Svc
{
    Task<StatusDto<IEnumerable<FallRiskScale2Res>>> GetAllAsync(int protocolNo);
    /// <summary>
    /// Returns a single assessment for the protocol, not the list.
    /// </summary>
    Task<StatusDto<FallRiskScale2Res>> GetLatestAsync(int protocolNo);
    Task<StatusDto<FallRiskScale2Res>> GetByIdAsync(int id);
    Task<StatusDto<FallRiskScale2Res>> AddAsync(FallRiskScale2Req dto);
    Task<StatusDto<FallRiskScale2Res>> UpdateAsync(int id, FallRiskScale2Req dto);
    Task<StatusDto> RemoveAsync(int id);
}

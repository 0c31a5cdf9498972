/*
 * Declares the asynchronous calls for FallRiskHarizmiScale2 assessments, listed and read per
 * protocol number and changed by record id.
 */
using Lanronix.SivitCare.Api.Model.Dto.Request;
using Lanronix.SivitCare.Api.Model.Dto.Response;
using LanroNix.Model.Dto;

namespace Lanronix.SivitCare.Api.Services.Contracts;

public interface IFallRiskHarizmiScale2Svc
{
    Task<StatusDto<IEnumerable<FallRiskHarizmiScale2Res>>> GetAllAsync(int protocolNo);
    /// <summary>
    /// Gives one assessment for the protocol, next to the full list GetAllAsync returns for the
    /// same protocolNo.
    /// </summary>
    Task<StatusDto<FallRiskHarizmiScale2Res>> GetLatestAsync(int protocolNo);
    Task<StatusDto<FallRiskHarizmiScale2Res>> GetByIdAsync(int id);
    Task<StatusDto<FallRiskHarizmiScale2Res>> AddAsync(FallRiskHarizmiScale2Req dto);
    Task<StatusDto<FallRiskHarizmiScale2Res>> UpdateAsync(int id, FallRiskHarizmiScale2Req dto);
    Task<StatusDto> RemoveAsync(int id);
}

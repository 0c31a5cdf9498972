/*
 * Declares the calls for fall-risk scale records, keyed by protocol number or by record id, and
 * for the risk factors attached to a scale.
 */
using Lanronix.SivitCare.Api.Model.Dto;
using Lanronix.SivitCare.Api.Model.Dto.Request;
using LanroNix.Model.Dto;

namespace Lanronix.SivitCare.Api.Services.Contracts
{
    public interface IFallRiskScaleSvc
    {
        Task<StatusDto<IEnumerable<FallRiskScaleDto>>> GetAllAsync(int protocolNo);
        Task<StatusDto<FallRiskScaleDto>> GetLatestAsync(int protocolNo);
        Task<StatusDto<FallRiskScaleDto>> GetByIdAsync(int id);
        Task<StatusDto<FallRiskScaleDto>> AddAsync(FallRiskScaleReq dto);
        Task<StatusDto<FallRiskScaleDto>> UpdateAsync(int id, FallRiskScaleReq dto);
        Task<StatusDto> RemoveAsync(int id);

        /// <summary>
        /// scaleId is nullable, so callers may pass null here.
        /// </summary>
        Task<StatusDto<IEnumerable<FallRiskFactorDto>>> GetRiskFactorsAsync(int? scaleId);
        /// <summary>
        /// SetRiskFactor and DeleteRiskFactor each take a scale id and factor id pair and return
        /// only a status.
        /// </summary>
        Task<StatusDto> SetRiskFactor(int scaleId, int factorId);
        Task<StatusDto> DeleteRiskFactor(int scaleId, int factorId);
    }
}

/*
 * Declares the calls for fall-risk precaution records: a filtered list, a read, an add and a
 * remove, plus a score-based lookup.
 */
using Lanronix.SivitCare.Api.Model.Dto;
using Lanronix.SivitCare.Api.Model.Dto.Request;
using Lanronix.SivitCare.Api.Model.Dto.Response;
using LanroNix.Model.Dto;

namespace Lanronix.SivitCare.Api.Services.Contracts
{
    public interface IFallRiskPrecautionsSvc
    {
        /// <summary>
        /// Listing yields FallRiskPrecautionDto items, while the single-record calls yield
        /// FallRiskPrecautionsRes.
        /// </summary>
        Task<StatusDto<IEnumerable<FallRiskPrecautionDto>>> GetAllAsync(FallRiskPrecautionsFilterReq req);
        Task<StatusDto<FallRiskPrecautionsRes>> GetByIdAsync(int id);

        Task<StatusDto<FallRiskPrecautionsRes>> AddAsync(FallRiskPrecautionsReq dto);

        Task<StatusDto> RemoveAsync(int id);
        /// <summary>
        /// Synchronous, unlike the other members: maps a score and a pre-register id to an int
        /// precaution type.
        /// </summary>
        int GetPrecautionType(int score, int preRegister);
    }
}

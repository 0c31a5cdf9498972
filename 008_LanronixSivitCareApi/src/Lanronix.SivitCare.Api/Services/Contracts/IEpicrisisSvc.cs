/*
 * Declares the asynchronous create, read, update and remove calls for epicrisis records, each
 * returning a StatusDto.
 */
using Lanronix.SivitCare.Api.Model.Dto.Request;
using Lanronix.SivitCare.Api.Model.Dto.Response;
using LanroNix.Model.Dto;

namespace Lanronix.SivitCare.Api.Services.Contracts
{
    public interface IEpicrisisSvc
    {
        /// <summary>
        /// Listing is narrowed by an EpicrisisFilterReq object rather than by a single id.
        /// </summary>
        Task<StatusDto<IEnumerable<EpicrisisRes>>> GetAllAsync(EpicrisisFilterReq filter);
        Task<StatusDto<EpicrisisRes>> GetByIdAsync(int id);
        Task<StatusDto<EpicrisisRes>> AddAsync(EpicrisisReq dto);
        Task<StatusDto<EpicrisisRes>> UpdateAsync(int id, EpicrisisReq dto);
        Task<StatusDto> RemoveAsync(int id);
    }
}

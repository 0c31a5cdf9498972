/*
 * Declares the asynchronous create, read, update and remove calls for edema records, each wrapped
 * in a StatusDto.
 */
using Lanronix.SivitCare.Api.Model.Dto.Request;
using Lanronix.SivitCare.Api.Model.Dto.Response;
using LanroNix.Model.Dto;

namespace Lanronix.SivitCare.Api.Services.Contracts
{
    public interface IEdemaSvc
    {
        /// <summary>
        /// Lists by preRegisterId, while the other calls use the record's own id.
        /// </summary>
        Task<StatusDto<IEnumerable<EdemaRes>>> GetAllAsync(int preRegisterId);
        Task<StatusDto<EdemaRes>> GetByIdAsync(int id);
        Task<StatusDto<EdemaRes>> AddAsync(EdemaReq entity);
        Task<StatusDto<EdemaRes>> UpdateAsync(int id, EdemaReq entity);
        Task<StatusDto> RemoveAsync(int id);
    }
}

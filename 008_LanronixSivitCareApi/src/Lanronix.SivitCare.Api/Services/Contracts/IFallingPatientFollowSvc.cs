/*
 * Declares the asynchronous create, read, update and remove calls for falling-patient follow
 * records, with StatusDto-wrapped results.
 */
using Lanronix.SivitCare.Api.Model.Dto.Request;
using Lanronix.SivitCare.Api.Model.Dto.Response;
using LanroNix.Model.Dto;

namespace Lanronix.SivitCare.Api.Services.Contracts
{
    public interface IFallingPatientFollowSvc
    {
        /// <summary>
        /// Lists by preRegisterId; the other calls use the follow record's own id.
        /// </summary>
        Task<StatusDto<IEnumerable<FallingPatientFollowRes>>> GetAllAsync(int preRegisterId);
        Task<StatusDto<FallingPatientFollowRes>> GetByIdAsync(int id);
        Task<StatusDto<FallingPatientFollowRes>> AddAsync(FallingPatientFollowReq dto);
        Task<StatusDto<FallingPatientFollowRes>> UpdateAsync(int id, FallingPatientFollowReq dto);
        Task<StatusDto> RemoveAsync(int id);
    }
}

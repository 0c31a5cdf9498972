/*
 * Declares asynchronous create, read, update and delete for NpVip records, listed per
 * pre-registration id.
 */
using Lanronix.SivitCare.Api.Model.Dto.Request;
using Lanronix.SivitCare.Api.Model.Dto.Response;
using LanroNix.Model.Dto;

namespace Lanronix.SivitCare.Api.Services.Contracts;
public interface INpVipSvc
{
    Task<StatusDto<IEnumerable<NpVipRes>>> GetAllAsync(int preRegisterId);
    Task<StatusDto<NpVipRes>> GetByIdAsync(int id);
    Task<StatusDto<NpVipRes>> AddAsync(NpVipReq dto);
    /// <summary>
    /// Update takes the record id separately from the request body.
    /// </summary>
    Task<StatusDto<NpVipRes>> UpdateAsync(int id, NpVipReq dto);
    Task<StatusDto> RemoveAsync(int id);
}

/*
 * Declares asynchronous create, read, update and delete for NpKiIye records, listed per
 * pre-registration id.
 */
using Lanronix.SivitCare.Api.Model.Dto.Request;
using Lanronix.SivitCare.Api.Model.Dto.Response;
using LanroNix.Model.Dto;

namespace Lanronix.SivitCare.Api.Services.Contracts;
public interface INpKiIyeSvc
{
    Task<StatusDto<IEnumerable<NpKiIyeRes>>> GetAllAsync(int preRegisterId);
    Task<StatusDto<NpKiIyeRes>> GetByIdAsync(int id);
    /// <summary>
    /// Add and update both take the same request DTO.
    /// </summary>
    Task<StatusDto<NpKiIyeRes>> AddAsync(NpKiIyeReq dto);
    Task<StatusDto<NpKiIyeRes>> UpdateAsync(int id, NpKiIyeReq dto);
    Task<StatusDto> RemoveAsync(int id);
}

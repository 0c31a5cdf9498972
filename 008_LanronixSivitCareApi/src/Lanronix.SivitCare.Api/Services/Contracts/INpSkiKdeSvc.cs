/*
 * Declares asynchronous create, read, update and delete for NpSkiKde records, listed per
 * pre-registration id.
 */
using Lanronix.SivitCare.Api.Model.Dto.Request;
using Lanronix.SivitCare.Api.Model.Dto.Response;
using LanroNix.Model.Dto;

namespace Lanronix.SivitCare.Api.Services.Contracts;
public interface INpSkiKdeSvc
{
    Task<StatusDto<IEnumerable<NpSkiKdeRes>>> GetAllAsync(int preRegisterId);
    Task<StatusDto<NpSkiKdeRes>> GetByIdAsync(int id);
    Task<StatusDto<NpSkiKdeRes>> AddAsync(NpSkiKdeReq dto);
    Task<StatusDto<NpSkiKdeRes>> UpdateAsync(int id, NpSkiKdeReq dto);
    /// <summary>
    /// Removal returns a StatusDto with no payload.
    /// </summary>
    Task<StatusDto> RemoveAsync(int id);
}

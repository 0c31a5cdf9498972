/*
 * Declares the asynchronous service contract for StrongKids records: list by preRegisterId, then
 * fetch, add, update and remove by id, each result wrapped in a StatusDto.
 */
using LanroNix.Model.Dto;
using Lanronix.SivitCare.Api.Model.Dto.Request;
using Lanronix.SivitCare.Api.Model.Dto.Response;

namespace Lanronix.SivitCare.Api.Services.Contracts;


public interface IStrongKidsSvc
{
    Task<StatusDto<IEnumerable<StrongKidsRes>>> GetAllAsync(int preRegisterId);
    Task<StatusDto<StrongKidsRes>> GetByIdAsync(int id);
    Task<StatusDto<StrongKidsRes>> AddAsync(StrongKidsReq dto);
    Task<StatusDto<StrongKidsRes>> UpdateAsync(int id, StrongKidsReq dto);
    Task<StatusDto> RemoveAsync(int id);
}

/*
 * Declares the asynchronous create, read, update and remove calls for isolation records, listed
 * per protocol number.
 */
using Lanronix.SivitCare.Api.Model.Dto;
using Lanronix.SivitCare.Api.Model.Dto.Request;
using LanroNix.Model.Dto;

namespace Lanronix.SivitCare.Api.Services.Contracts;

public interface IIsolationSvc
{
   Task<StatusDto<IEnumerable<IsolationDto>>> GetAllAsync(int protocolNo);
   Task<StatusDto<IsolationDto>> GetByIdAsync(int id);
   Task<StatusDto<IsolationDto>> AddAsync(IsolationReq dto);
   Task<StatusDto<IsolationDto>> UpdateAsync(int id, IsolationReq dto);
   Task<StatusDto> RemoveAsync(int id);
   /// <summary>
   /// Returns a single isolation record for the protocol, next to the full list from GetAllAsync.
   /// </summary>
   Task<StatusDto<IsolationDto>> GetLatestAsync(int protocolNo);
}

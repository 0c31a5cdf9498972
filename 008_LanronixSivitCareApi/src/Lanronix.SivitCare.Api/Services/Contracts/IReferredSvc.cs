/*
 * Declares create, read, update and remove for ReferredRes records, listed per patientId and
 * otherwise addressed by record id. Add and update return the resulting ReferredRes.
 */
using Lanronix.SivitCare.Api.Model.Dto.Request;
using Lanronix.SivitCare.Api.Model.Dto.Response;
using LanroNix.Model.Dto;

#pragma warning disable CS8618
namespace Lanronix.SivitCare.Api.Services.Contracts;

public interface IReferredSvc
{
    Task<StatusDto<IEnumerable<ReferredRes>>> GetAllAsync(int patientId);
    Task<StatusDto<ReferredRes>> GetByIdAsync(int id);
    Task<StatusDto<ReferredRes>> AddAsync(ReferredReq dto);
    Task<StatusDto<ReferredRes>> UpdateAsync(int id, ReferredReq dto);
    Task<StatusDto> RemoveAsync(int id);
}

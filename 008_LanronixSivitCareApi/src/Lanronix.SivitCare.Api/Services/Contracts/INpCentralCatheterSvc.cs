/*
 * Declares asynchronous create, read, update and delete for NpCentralCatheter records, with
 * separate request and response DTOs.
 */
using Lanronix.SivitCare.Api.Model.Dto.Request;
using Lanronix.SivitCare.Api.Model.Dto.Response;
using LanroNix.Model.Dto;

namespace Lanronix.SivitCare.Api.Services.Contracts;
public interface INpCentralCatheterSvc
{
    /// <summary>
    /// Listing is scoped to a pre-registration id, while lookup, update and removal use the
    /// record's own id.
    /// </summary>
    Task<StatusDto<IEnumerable<NpCentralCatheterRes>>> GetAllAsync(int preRegisterId);
    Task<StatusDto<NpCentralCatheterRes>> GetByIdAsync(int id);
    Task<StatusDto<NpCentralCatheterRes>> AddAsync(NpCentralCatheterReq dto);
    Task<StatusDto<NpCentralCatheterRes>> UpdateAsync(int id, NpCentralCatheterReq dto);
    Task<StatusDto> RemoveAsync(int id);
}

/*
 * Declares asynchronous create, read, update and delete for NpUrinaryCatheter records, with
 * separate request and response DTOs.
 */
using Lanronix.SivitCare.Api.Model.Dto.Request;
using Lanronix.SivitCare.Api.Model.Dto.Response;
using LanroNix.Model.Dto;

namespace Lanronix.SivitCare.Api.Services.Contracts;
public interface INpUrinaryCatheterSvc
{
    /// <summary>
    /// Listing is scoped to a pre-registration id, while the other members address one record by
    /// its id.
    /// </summary>
    Task<StatusDto<IEnumerable<NpUrinaryCatheterRes>>> GetAllAsync(int preRegisterId);
    Task<StatusDto<NpUrinaryCatheterRes>> GetByIdAsync(int id);
    Task<StatusDto<NpUrinaryCatheterRes>> AddAsync(NpUrinaryCatheterReq dto);
    Task<StatusDto<NpUrinaryCatheterRes>> UpdateAsync(int id, NpUrinaryCatheterReq dto);
    Task<StatusDto> RemoveAsync(int id);
}

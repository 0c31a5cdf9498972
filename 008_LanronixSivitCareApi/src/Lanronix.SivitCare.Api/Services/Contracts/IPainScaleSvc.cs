/*
 * Declares asynchronous create, read, update and delete for pain scale entries, which use
 * PainScaleDto as the response shape.
 */
using Lanronix.SivitCare.Api.Model.Dto;
using Lanronix.SivitCare.Api.Model.Dto.Request;
using Lanronix.SivitCare.Api.Services.Base;
using LanroNix.Model.Dto;

namespace Lanronix.SivitCare.Api.Services.Contracts;
public interface IPainScaleSvc
{
    /// <summary>
    /// Listing is scoped to a pre-registration id, while the other members address one entry by id.
    /// </summary>
    Task<StatusDto<IEnumerable<PainScaleDto>>> GetAllAsync(int preRegisterId);
    Task<StatusDto<PainScaleDto>> GetByIdAsync(int id);
    Task<StatusDto<PainScaleDto>> AddAsync(PainScaleReq dto);
    Task<StatusDto<PainScaleDto>> UpdateAsync(int id, PainScaleReq dto);
    Task<StatusDto> RemoveAsync(int id);
}

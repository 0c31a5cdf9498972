/*
 * Declares the asynchronous calls for Glasgow coma scale records, listed per protocol number and
 * changed by id.
 */
using Lanronix.SivitCare.Api.Model.Dto.Response;
using LanroNix.Model.Dto;

namespace Lanronix.SivitCare.Api.Services.Contracts;

public interface IGlasgowComaScaleSvc
{
    Task<StatusDto<IEnumerable<GlasgowComaScaleRes>>> GetAllAsync(int protocolNo);
    Task<StatusDto<GlasgowComaScaleRes>> GetByIdAsync(int id);
    /// <summary>
    /// Add and update take the response type GlasgowComaScaleRes as their input.
    /// </summary>
    Task<StatusDto<GlasgowComaScaleRes>> AddAsync(GlasgowComaScaleRes dto);
    Task<StatusDto<GlasgowComaScaleRes>> UpdateAsync(int id, GlasgowComaScaleRes dto);
    Task<StatusDto> RemoveAsync(int id);
    Task<StatusDto<GlasgowComaScaleRes>> GetLatestAsync(int protocolNo);
}

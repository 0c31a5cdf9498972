/*
 * Declares asynchronous create, read, update and delete for nutrition history records per
 * pre-registration.
 */
using Lanronix.SivitCare.Api.Model.Dto.Request;
using Lanronix.SivitCare.Api.Model.Dto.Response;
using LanroNix.Model.Dto;

namespace Lanronix.SivitCare.Api.Services.Contracts;
public interface INutritionHistorySvc
{
    Task<StatusDto<IEnumerable<NutritionHistoryRes>>> GetAllAsync(int preRegisterId);
    /// <summary>
    /// Returns a bare string for the pre-registration, with no StatusDto wrapper, unlike the other
    /// members.
    /// </summary>
    Task<string> GetLastValueAsync(int preRegisterId);
    Task<StatusDto<NutritionHistoryRes>> GetByIdAsync(int id);
    Task<StatusDto<NutritionHistoryRes>> AddAsync(NutritionHistoryReq dto);
    Task<StatusDto<NutritionHistoryRes>> UpdateAsync(int id, NutritionHistoryReq dto);
    Task<StatusDto> RemoveAsync(int id);
}

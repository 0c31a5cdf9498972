/*
 * Declares asynchronous create, read, update and delete for NutritionGomez records, with separate
 * request and response DTOs.
 */
using Lanronix.SivitCare.Api.Model.Dto.Request;
using Lanronix.SivitCare.Api.Model.Dto.Response;
using LanroNix.Model.Dto;

namespace Lanronix.SivitCare.Api.Services.Contracts;
public interface INutritionGomezSvc
{
    /// <summary>
    /// Listing is scoped to a pre-registration id, while the other members address one record by
    /// its id.
    /// </summary>
    Task<StatusDto<IEnumerable<NutritionGomezRes>>> GetAllAsync(int preRegisterId);
    Task<StatusDto<NutritionGomezRes>> GetByIdAsync(int id);
    Task<StatusDto<NutritionGomezRes>> AddAsync(NutritionGomezReq dto);
    Task<StatusDto<NutritionGomezRes>> UpdateAsync(int id, NutritionGomezReq dto);
    Task<StatusDto> RemoveAsync(int id);
}

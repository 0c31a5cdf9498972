/*
 * Declares the contract for patient rations and the meals attached to them, plus lookups of meal
 * and package names.
 */
using Lanronix.SivitCare.Api.Model.Dto;
using Lanronix.SivitCare.Api.Model.Dto.Request;
using Lanronix.SivitCare.Api.Model.Dto.Response;
using LanroNix.Model.Dto;

namespace Lanronix.SivitCare.Api.Services.Contracts;
public interface IPatientRationSvc
{
    /// <summary>
    /// Listing takes a filter request object instead of a single id.
    /// </summary>
    Task<StatusDto<IEnumerable<PatientRationRes>>> GetAllAsync(PatientRationFilterReq req);
    Task<StatusDto<PatientRationRes>> GetByIdAsync(int id);
    Task<StatusDto<PatientRationRes>> AddAsync(PatientRationReq req);
    Task<StatusDto<PatientRationRes>> UpdateAsync(int id, PatientRationReq dto);
    /// <summary>
    /// Removal needs a type and a date as well as the id.
    /// </summary>
    Task<StatusDto> RemoveAsync(int id, int type, DateTime date);

    /// <summary>
    /// Meal and package lookups return plain id/name pairs.
    /// </summary>
    Task<StatusDto<IEnumerable<IdNameDto>>> GetMealsAsync();
    Task<StatusDto<IEnumerable<IdNameDto>>> GetPackagesAsync();
    /// <summary>
    /// Lists the meals that belong to one ration, by ration id.
    /// </summary>
    Task<StatusDto<IEnumerable<PatientRationMealRes>>> GetAllRationMealsAsync(int rationId);
    Task<StatusDto> AddMealAsync(PatientRationMealReq dto);
    Task<StatusDto> RemoveMealAsync(int id);
}

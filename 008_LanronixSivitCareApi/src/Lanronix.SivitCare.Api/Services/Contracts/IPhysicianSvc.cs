/*
 * Declares physician lookups by numeric id, by citizen id given as a string, and by search key,
 * with variants for referring, consultation and department-detail results.
 */
using Lanronix.SivitCare.Api.Model.Dto;
using LanroNix.Model.Dto;

#pragma warning disable CS8618
namespace Lanronix.SivitCare.Api.Services.Contracts;

public interface IPhysicianSvc
{
    Task<StatusDto<PhysicianDto>> GetByIdAsync(int id);
    Task<StatusDto<PhysicianDto>> GetByCitizenIdAsync(string citizenId);
    /// <summary>
    /// Here departmentId is nullable, but the consultation search below requires one.
    /// </summary>
    Task<StatusDto<IEnumerable<PhysicianDto>>> GetBySearchAsync(string key, int? departmentId);
    Task<StatusDto<IEnumerable<PhysicianDto>>> GetReferringBySearchAsync(string key);
    Task<StatusDto<IEnumerable<PhysicianDto>>> GetConsultationPhysiciansBySearchAsync(string key, int departmentId);
    Task<StatusDto<IEnumerable<PhysicianDepartmentDto>>> GetDetailBySearchAsync(string key);
}

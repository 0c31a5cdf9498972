/*
 * Exposes Icd10 entities directly, not DTOs, for listing, fetching, adding, updating and removing.
 */
using Lanronix.SivitCare.Ef.Entities;
using LanroNix.Model.Dto;

namespace Lanronix.SivitCare.Api.Services.Contracts;

public interface IIcdSvc
{
    Task<StatusDto<IEnumerable<Icd10>>> GetAllAsync();
    Task<StatusDto<Icd10>> GetByIdAsync(int id);
    Task<StatusDto<Icd10>> AddAsync(Icd10 entity);
    Task<StatusDto<Icd10>> UpdateAsync(int id, Icd10 entity);
    Task<StatusDto> RemoveAsync(int id);
}

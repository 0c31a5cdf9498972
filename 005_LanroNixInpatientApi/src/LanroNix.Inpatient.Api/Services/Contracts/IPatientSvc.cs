/*
 * Loads a patient's identity record or photo bytes by id, each wrapped in a StatusDto.
 */
using LanroNix.Inpatient.Ef.Entities;
using LanroNix.Model.Dto;

namespace LanroNix.Inpatient.Api.Services.Contracts
{
    public interface IPatientSvc
    {
        Task<StatusDto<KimlikBilgileri>> GetByIdAsync(int id);
        Task<StatusDto<byte[]>> GetPhotoAsync(int id);
    }
}

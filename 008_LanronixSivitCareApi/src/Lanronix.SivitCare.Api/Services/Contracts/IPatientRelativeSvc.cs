/*
 * Declares asynchronous create, read, update and delete for patient relatives, listed per
 * pre-registration id.
 */
using Lanronix.SivitCare.Api.Model.Dto.Request;
using Lanronix.SivitCare.Api.Model.Dto.Response;
using LanroNix.Model.Dto;

namespace Lanronix.SivitCare.Api.Services.Contracts;

public interface IPatientRelativeSvc
{
    /// <summary>
    /// Listing is scoped to a pre-registration id, while the other members address one relative by
    /// id.
    /// </summary>
    Task<StatusDto<IEnumerable<PatientRelativeRes>>> GetAllAsync(int preRegisterId);
    Task<StatusDto<PatientRelativeRes>> GetByIdAsync(int id);
    Task<StatusDto<PatientRelativeRes>> AddAsync(PatientRelativeReq dto);
    Task<StatusDto<PatientRelativeRes>> UpdateAsync(int id, PatientRelativeReq dto);
    Task<StatusDto> RemoveAsync(int id);
}

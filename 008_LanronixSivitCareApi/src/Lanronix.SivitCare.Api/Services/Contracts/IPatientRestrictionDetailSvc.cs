/*
 * Declares asynchronous create, read, update and delete for restriction detail rows that belong to
 * a parent restriction.
 */
using Lanronix.SivitCare.Api.Model.Dto.Request;
using Lanronix.SivitCare.Api.Model.Dto.Response;
using LanroNix.Model.Dto;

namespace Lanronix.SivitCare.Api.Services.Contracts;
public interface IPatientRestrictionDetailSvc
{
    /// <summary>
    /// Listing is keyed by parentId, which groups detail rows under one parent.
    /// </summary>
    Task<StatusDto<IEnumerable<PatientRestrictionDetailRes>>> GetAllAsync(int parentId);
    Task<StatusDto<PatientRestrictionDetailRes>> GetByIdAsync(int id);
    Task<StatusDto<PatientRestrictionDetailRes>> AddAsync(PatientRestrictionDetailReq dto);
    Task<StatusDto<PatientRestrictionDetailRes>> UpdateAsync(int id, PatientRestrictionDetailReq dto);
    Task<StatusDto> RemoveAsync(int id);
}

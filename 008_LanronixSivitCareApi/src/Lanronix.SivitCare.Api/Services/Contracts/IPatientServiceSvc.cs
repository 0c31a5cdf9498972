/*
 * Declares lookup, paged filtered listing, adding and removal of patient service records.
 */
using Lanronix.SivitCare.Api.Model.Dto;
using Lanronix.SivitCare.Api.Model.Dto.Request;
using Lanronix.SivitCare.Api.Model.Dto.Response;
using LanroNix.Model.Dto;

namespace Lanronix.SivitCare.Api.Services.Contracts;

public interface IPatientServiceSvc
{
    Task<StatusDto<PatientServiceRes>> GetByIdAsync(int id);
    /// <summary>
    /// Results come back as a PagedListDto built from a PatientServiceFilterReq.
    /// </summary>
    Task<StatusDto<PagedListDto<PatientServiceRes>>> GetAllAsync(PatientServiceFilterReq filter);
    /// <summary>
    /// Adding returns a list of strings rather than the created record.
    /// </summary>
    Task<StatusDto<List<string>>> AddAsync(PatientServiceAddingReq dto);
    Task<StatusDto> RemoveAsync(int id);
}

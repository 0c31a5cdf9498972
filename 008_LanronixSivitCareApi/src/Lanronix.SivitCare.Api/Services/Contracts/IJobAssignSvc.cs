/*
 * Lists job assignments for a department, creates them, and applies one.
 */
using Lanronix.SivitCare.Api.Model.Dto;
using Lanronix.SivitCare.Api.Model.Dto.Request;
using Lanronix.SivitCare.Api.Model.Dto.Response;
using LanroNix.Model.Dto;

namespace Lanronix.SivitCare.Api.Services.Contracts;

public interface IJobAssignSvc
{
    Task<StatusDto<IEnumerable<JobAssignRes>>> GetAllAsync(int departmentId);
    /// <summary>
    /// CreateAsync returns only a status, while ApplyAsync returns the resulting JobAssignRes.
    /// </summary>
    Task<StatusDto> CreateAsync(CreateJobAssignDto dto);
    Task<StatusDto<JobAssignRes>> ApplyAsync(ApplyJobAssignDto dto);
}

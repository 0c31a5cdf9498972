/*
 * Declares the asynchronous contract for job rule records: list, fetch by id, add, update by id
 * and remove, with replies wrapped in StatusDto.
 */
using Lanronix.SivitCare.Api.Model.Dto.Request;
using Lanronix.SivitCare.Api.Model.Dto.Response;
using static Lanronix.SivitCare.Ef.Entities.Enums.IcJob;
using LanroNix.Model.Dto;

namespace Lanronix.SivitCare.Api.Services.Contracts;
public interface IJobRuleSvc
{
    Task<StatusDto<IEnumerable<JobRuleRes>>> GetAllAsync();
    /// <summary>
    /// This overload narrows the listing to one TriggerTimeType from IcJob and one department id.
    /// </summary>
    Task<StatusDto<IEnumerable<JobRuleRes>>> GetAllAsync(TriggerTimeType tTimeType, int departmentId);
    Task<StatusDto<JobRuleRes>> GetByIdAsync(int id);
    Task<StatusDto<JobRuleRes>> AddAsync(JobRuleReq dto);
    Task<StatusDto<JobRuleRes>> UpdateAsync(int id, JobRuleReq dto);
    Task<StatusDto> RemoveAsync(int id);
}

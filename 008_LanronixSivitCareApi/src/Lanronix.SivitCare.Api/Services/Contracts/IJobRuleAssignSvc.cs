/*
 * Creates a rule assignment from a CreateRuleAssignDto, returning a plain Task with no status.
 */
using Lanronix.SivitCare.Api.Model.Dto;

namespace Lanronix.SivitCare.Api.Services.Contracts;

public interface IJobRuleAssignSvc
{
    Task CreateAsync(CreateRuleAssignDto dto);
}

/*
 * Exposes create, read, update and delete for job rules over HTTP. Each action awaits one
 * IJobRuleSvc call, which returns a StatusDto, and passes that to the inherited RaldezaStatus to
 * build its ActionResult. The controller keeps no state apart from the injected service, so
 * actions share nothing and need no call order.
 */
#pragma warning disable CS8618
using System.Collections.Generic;
using System.Threading.Tasks;
using LanroNix.AspNetCore.Hbys.Controllers;
using LanroNix.Model.Dto;
using Lanronix.SivitCare.Api.Middleware.Permission.Attributes;
using Lanronix.SivitCare.Api.Model.Dto.Request;
using Lanronix.SivitCare.Api.Model.Dto.Response;
using Lanronix.SivitCare.Api.Services.Contracts;
using Microsoft.AspNetCore.Mvc;

namespace Lanronix.SivitCare.Api.Controllers;

[AuthorizeAdmin]
public class JobRuleController : HbysAuthorizedController
{
    /// <summary>
    /// Comes in through constructor injection, and every action relies on it.
    /// </summary>
    private readonly IJobRuleSvc _jobRuleSvc;

    public JobRuleController(IJobRuleSvc jobRuleSvc)
    {
        _jobRuleSvc = jobRuleSvc;
    }

    [HttpGet]
    public async Task<ActionResult<IEnumerable<JobRuleRes>>> GetAll()
    {
        StatusDto<IEnumerable<JobRuleRes>> status = await _jobRuleSvc.GetAllAsync();
        return RaldezaStatus(status);
    }

    /// <summary>
    /// The int route constraint means a non-numeric id never matches this route, so it is not left
    /// to fail during model binding.
    /// </summary>
    [HttpGet("{id:int}")]
    public async Task<ActionResult<JobRuleRes>> Get([FromRoute] int id)
    {
        StatusDto<JobRuleRes> status = await _jobRuleSvc.GetByIdAsync(id);
        return RaldezaStatus(status);
    }

    [HttpPost]
    public async Task<ActionResult<JobRuleRes>> Create([FromBody] JobRuleReq dto)
    {
        StatusDto<JobRuleRes> status = await _jobRuleSvc.AddAsync(dto);
        return RaldezaStatus(status);
    }

    [HttpPut("{id:int}")]
    public async Task<ActionResult<JobRuleRes>> Edit([FromRoute] int id, [FromBody] JobRuleReq dto)
    {
        StatusDto<JobRuleRes> status = await _jobRuleSvc.UpdateAsync(id, dto);
        return RaldezaStatus(status);
    }

    [HttpDelete("{id:int}")]
    public async Task<ActionResult> Delete([FromRoute] int id)
    {
        // Removal returns a StatusDto with no payload, so this action returns an untyped
        // ActionResult.
        StatusDto status = await _jobRuleSvc.RemoveAsync(id);
        return RaldezaStatus(status);
    }
}

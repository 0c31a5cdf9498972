/*
 * Offers HTTP endpoints for job assignments: listing them for a department id taken from the query
 * string, and applying an assignment change. Each endpoint makes one IJobAssignSvc call and passes
 * the result through the inherited RaldezaStatus.
 */
using LanroNix.AspNetCore.Controllers;
using LanroNix.AspNetCore.Hbys.Controllers;
using LanroNix.Model.Dto;
using Lanronix.SivitCare.Api.Middleware.Permission.Attributes;
using Lanronix.SivitCare.Api.Middleware.Permission.Enums;
using Lanronix.SivitCare.Api.Model.Dto;
using Lanronix.SivitCare.Api.Model.Dto.Request;
using Lanronix.SivitCare.Api.Model.Dto.Response;
using Lanronix.SivitCare.Api.Services.Contracts;
using Microsoft.AspNetCore.Mvc;

namespace Lanronix.SivitCare.Api.Controllers;

public class JobAssignController : HbysAuthorizedController
{
    private readonly IJobAssignSvc _jobAssignSvc;

    public JobAssignController(IJobAssignSvc jobAssignSvc)
    {
        _jobAssignSvc = jobAssignSvc;
    }

    [HttpGet("all")]
    [AuthorizePerm("jobassign", CrudType.View)]
    public async Task<ActionResult<IEnumerable<JobAssignRes>>> GetAll([FromQuery] int? departmentId)
    {
        // A missing departmentId query value becomes 0 before the service call:
        // "all?departmentId=4" passes 4, while plain "all" passes 0.
        var result = await _jobAssignSvc.GetAllAsync(departmentId ?? 0);
        return RaldezaStatus(result);
    }

    /// <summary>
    /// Apply is reached with PUT apply and needs Edit permission on "jobassign".
    /// </summary>
    [HttpPut("apply")]
    [AuthorizePerm("jobassign", CrudType.Edit)]
    public async Task<ActionResult<JobAssignRes>> Apply(ApplyJobAssignDto dto)
    {
        var result = await _jobAssignSvc.ApplyAsync(dto);
        return RaldezaStatus(result);
    }
}

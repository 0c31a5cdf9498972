/*
 * Exposes the follow-up records of a pre-registration over HTTP. Each action forwards its route or
 * body input to the injected IIcFollowUpSvc and passes the service result to the inherited
 * RaldezaStatus to build the response. The read actions carry no AuthorizePerm attribute of their
 * own. The POST, PUT and DELETE actions require the "patient" permission at the CrudType that
 * matches the action. The controller keeps no state beyond the service reference.
 */
using LanroNix.AspNetCore.Controllers;
using LanroNix.AspNetCore.Hbys.Controllers;
using LanroNix.Model.Dto;
using Lanronix.SivitCare.Api.Model.Dto;
using Lanronix.SivitCare.Api.Model.Dto.ReportDto.Requests;
using Lanronix.SivitCare.Api.Model.Dto.ReportDto.Responses;
using Lanronix.SivitCare.Api.Services.Contracts;
using Lanronix.SivitCare.Api.Middleware.Permission.Attributes;
using Lanronix.SivitCare.Api.Middleware.Permission.Enums;
using Microsoft.AspNetCore.Mvc;

namespace Lanronix.SivitCare.Api.Controllers;

public class IcFollowUpController : HbysAuthorizedController
{
    /// <summary>
    /// Set once by dependency injection; every action delegates to it, so business rules and data
    /// access are not in this class.
    /// </summary>
    private readonly IIcFollowUpSvc _icFollowUpSvc;

    public IcFollowUpController(IIcFollowUpSvc icFollowUpSvc)
    {
        _icFollowUpSvc = icFollowUpSvc;
    }

    /// <summary>
    /// The :int constraint means a non-numeric segment does not match this route at all, rather
    /// than failing later in binding.
    /// </summary>
    [HttpGet("all/{preRegisterId:int}")]
    public async Task<ActionResult<IEnumerable<IcFollowUpDto>>> GetAll([FromRoute] int preRegisterId)
    {
        var result = await _icFollowUpSvc.GetAllAsync(preRegisterId);
        return RaldezaStatus(result);
    }

    [HttpGet("latest/{preRegisterId:int}")]
    public async Task<ActionResult<IcFollowUpDto>> GetLatest([FromRoute] int preRegisterId)
    {
        var result = await _icFollowUpSvc.GetLatestAsync(preRegisterId);
        return RaldezaStatus(result);
    }

    /// <summary>
    /// This is a POST guarded by Edit, although it returns a single follow-up like GetLatest.
    /// </summary>
    [HttpPost("check/latest/{preRegisterId:int}")]
    [AuthorizePerm("patient", CrudType.Edit)]
    public async Task<ActionResult<IcFollowUpDto>> CheckLatestDate([FromRoute] int preRegisterId)
    {
        var result = await _icFollowUpSvc.CheckAndSetLastDischargeDateAsync(preRegisterId);
        return RaldezaStatus(result);
    }
    
    [HttpPost("rollBack/")]
    [AuthorizePerm("patient", CrudType.Edit)]
    public async Task<ActionResult<IcFollowUpDto>> RollBack([FromBody] IcFollowUpRoolBackDtoReq req)
    {
        var result = await _icFollowUpSvc.RollBackAsync(req);
        return RaldezaStatus(result);
    }

    /// <summary>
    /// Unlike the preRegisterId routes, this template has no :int constraint, so a non-numeric id
    /// still matches and is left to model binding.
    /// </summary>
    [HttpGet("{id}")]
    public async Task<ActionResult<IcFollowUpDto>> Get([FromRoute] int id)
    {
        var result = await _icFollowUpSvc.GetByIdAsync(id);
        return RaldezaStatus(result);
    }

    [HttpPost]
    [AuthorizePerm("patient", CrudType.Create)]
    public async Task<ActionResult<IcFollowUpDto>> Create([FromBody] IcFollowUpDto dto)
    {
        var result = await _icFollowUpSvc.AddAsync(dto);
        return RaldezaStatus(result);
    }

    /// <summary>
    /// The route id and the body dto are both handed to the service; this action does not check
    /// that they agree.
    /// </summary>
    [HttpPut("{id}")]
    [AuthorizePerm("patient", CrudType.Edit)]
    public async Task<ActionResult<IcFollowUpDto>> Edit([FromRoute] int id, [FromBody] IcFollowUpDto dto)
    {
        var result = await _icFollowUpSvc.UpdateAsync(id, dto);
        return RaldezaStatus(result);
    }

    /// <summary>
    /// No response body type is declared, so the signature is a bare ActionResult.
    /// </summary>
    [HttpDelete("{id}")]
    [AuthorizePerm("patient", CrudType.Delete)]
    public async Task<ActionResult> Delete([FromRoute] int id)
    {
        var result = await _icFollowUpSvc.RemoveAsync(id);
        return RaldezaStatus(result);
    }
}

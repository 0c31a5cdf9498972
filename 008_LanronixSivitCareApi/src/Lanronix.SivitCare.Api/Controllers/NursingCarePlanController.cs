/*
 * Exposes nursing care plans over HTTP through thin async actions. Each action forwards its route
 * and body values to the injected INursingCarePlanSvc and passes the service result to the
 * inherited RaldezaStatus, which builds the response. Lists are keyed by a pre-registration id,
 * single records by their own id, and Clone copies plans through the service. Unlike the other
 * controllers here, none of these actions carries an AuthorizePerm attribute.
 */
using LanroNix.AspNetCore.Hbys.Controllers;
using LanroNix.Model.Dto;
using Lanronix.SivitCare.Api.Model.Dto.Request;
using Lanronix.SivitCare.Api.Services.Contracts;
using Microsoft.AspNetCore.Mvc;

namespace Lanronix.SivitCare.Api.Controllers;

public class NursingCarePlanController : HbysAuthorizedController
{
    /// <summary>
    /// Supplied by dependency injection and the controller's only state, so every request outcome
    /// depends on this service.
    /// </summary>
    private readonly INursingCarePlanSvc _nursingCarePlanSvc;

    public NursingCarePlanController(INursingCarePlanSvc nursingCarePlanSvc)
    {
        _nursingCarePlanSvc = nursingCarePlanSvc;
    }

    /// <summary>
    /// The int constraint means a non-numeric segment does not match this route.
    /// </summary>
    [HttpGet("all/{preRegisterId:int}")]
    public async Task<ActionResult<IEnumerable<Model.Dto.Response.NursingCarePlanRes>>> GetAll([FromRoute] int preRegisterId)
    {
        var retval = await _nursingCarePlanSvc.GetAllAsync(preRegisterId);
        return RaldezaStatus(retval);
    }

    [HttpGet("{id:int}")]
    public async Task<ActionResult<Model.Dto.Response.NursingCarePlanRes>> Get([FromRoute] int id)
    {
        var retval = await _nursingCarePlanSvc.GetByIdAsync(id);
        return RaldezaStatus(retval);
    }

    [HttpPost()]
    public async Task<ActionResult<Model.Dto.Response.NursingCarePlanRes>> Create([FromBody] NursingCarePlanReq dto)
    {
        var retval = await _nursingCarePlanSvc.AddAsync(dto);
        return RaldezaStatus(retval);
    }

    /// <summary>
    /// The route id selects the record and the body carries the new values, and both go to
    /// UpdateAsync unchanged.
    /// </summary>
    [HttpPut("{id:int}")]
    public async Task<ActionResult<Model.Dto.Response.NursingCarePlanRes>> Edit([FromRoute] int id, [FromBody] NursingCarePlanReq dto)
    {
        var retval = await _nursingCarePlanSvc.UpdateAsync(id, dto);
        return RaldezaStatus(retval);
    }

    [HttpDelete("{id:int}")]
    public async Task<ActionResult> Delete([FromRoute] int id)
    {
        var retval = await _nursingCarePlanSvc.RemoveAsync(id);
        return RaldezaStatus(retval);
    }

    /// <summary>
    /// Clone takes all its input from the body object and uses no route id.
    /// </summary>
    [HttpPost("clone/")]
    public async Task<ActionResult> Clone([FromBody] NursingHbysPlaningCloneReq req)
    {
        var retval = await _nursingCarePlanSvc.CloneAsync(req);
        return RaldezaStatus(retval);
    }  
}

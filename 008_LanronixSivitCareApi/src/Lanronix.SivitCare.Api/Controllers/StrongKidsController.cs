/*
 * Provides HTTP access to StrongKids records, with the list keyed by pre-registration id, and
 * forwards each request to IStrongKidsSvc before returning the service status through
 * RaldezaStatus. Unlike the other controllers here, each action carries an AuthorizePerm attribute
 * for the "strongkids" permission, with a CrudType matching the action: View for both reads, and
 * Create, Edit and Delete for the writes. Responses are typed as StrongKidsRes, and every route
 * parameter has an int constraint.
 */
#region

using Lanronix.SivitCare.Api.Middleware.Permission.Attributes;
using Lanronix.SivitCare.Api.Middleware.Permission.Enums;
using Lanronix.SivitCare.Api.Model.Dto;
using Lanronix.SivitCare.Api.Model.Dto.Request;
using Lanronix.SivitCare.Api.Model.Dto.Response;
using Lanronix.SivitCare.Api.Services.Contracts;
using LanroNix.AspNetCore.Hbys.Controllers;
using LanroNix.Model.Dto;
using Microsoft.AspNetCore.Mvc;

#endregion

namespace Lanronix.SivitCare.Api.Controllers;

public class StrongKidsController : HbysAuthorizedController
{
    private readonly IStrongKidsSvc _strongKidsSvc;

    public StrongKidsController(IStrongKidsSvc strongKidsSvc)
    {
        _strongKidsSvc = strongKidsSvc;
    }
    
    /// <summary>
    /// The :int constraint makes a non-numeric segment fail to match this route instead of reaching
    /// the action. The list is filtered by pre-registration id rather than by protocol number.
    /// </summary>
    [HttpGet("all/{preRegisterId:int}")]
    [AuthorizePerm("strongkids", CrudType.View)]
    public async Task<ActionResult<IEnumerable<StrongKidsRes>>> GetAll([FromRoute] int preRegisterId)
    {
        var status = await _strongKidsSvc.GetAllAsync(preRegisterId);
        return RaldezaStatus(status);
    }

    [HttpGet("{id:int}")]
    [AuthorizePerm("strongkids", CrudType.View)]
    public async Task<ActionResult<StrongKidsRes>> Get([FromRoute] int id)
    {
        var status = await _strongKidsSvc.GetByIdAsync(id);
        return RaldezaStatus(status);
    }
    
    [HttpPost]
    [AuthorizePerm("strongkids", CrudType.Create)]
    public async Task<ActionResult<StrongKidsRes>> Create([FromBody] StrongKidsReq dto)
    {
        var status = await _strongKidsSvc.AddAsync(dto);
        return RaldezaStatus(status);
    }
    
    [HttpPut("{id:int}")]
    [AuthorizePerm("strongkids", CrudType.Edit)]
    public async Task<ActionResult<StrongKidsRes>> Edit([FromRoute] int id, [FromBody] StrongKidsReq dto)
    {
        var status = await _strongKidsSvc.UpdateAsync(id, dto);
        return RaldezaStatus(status);
    }
    
    [HttpDelete("{id:int}")]
    [AuthorizePerm("strongkids", CrudType.Delete)]
    public async Task<ActionResult> Delete([FromRoute] int id)
    {
        StatusDto status = await _strongKidsSvc.RemoveAsync(id);
        return RaldezaStatus(status);
    }
}

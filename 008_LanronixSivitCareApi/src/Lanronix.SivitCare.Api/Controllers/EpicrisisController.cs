/*
 * Serves epicrisis records: a filtered list, single records by id, and create, update and delete.
 * The class carries HbysDontCheckModulePermissions, and each action carries its own AuthorizePerm
 * attribute with the epicrisis key and the CrudType for its operation. Each action awaits one
 * IEpicrisisSvc call and passes the result to RaldezaStatus.
 */
using Lanronix.SivitCare.Api.Middleware.Permission.Attributes;
using Lanronix.SivitCare.Api.Middleware.Permission.Enums;
using Lanronix.SivitCare.Api.Model.Dto.Request;
using Lanronix.SivitCare.Api.Model.Dto.Response;
using Lanronix.SivitCare.Api.Services.Contracts;
using LanroNix.AspNetCore.Hbys.Attributes;
using LanroNix.AspNetCore.Hbys.Controllers;
using Microsoft.AspNetCore.Mvc;

namespace Lanronix.SivitCare.Api.Controllers;

[HbysDontCheckModulePermissions]
public class EpicrisisController : HbysAuthorizedController
{
    private readonly IEpicrisisSvc _epicrisisSvc;

    public EpicrisisController(IEpicrisisSvc epicrisisSvc)
    {
        _epicrisisSvc = epicrisisSvc;
    }

    /// <summary>
    /// Unlike the other listing endpoints, this one is driven by EpicrisisFilterReq bound from the
    /// query string, so its properties arrive as query parameters rather than as a route id.
    /// </summary>
    [HttpGet("all")]
    [AuthorizePerm("epicrisis", CrudType.View)]
    public async Task<ActionResult<IEnumerable<EpicrisisRes>>> GetAll([FromQuery] EpicrisisFilterReq filter)
    {
        var response = await _epicrisisSvc.GetAllAsync(filter);
        return RaldezaStatus(response);
    }

    [HttpGet("{id:int}")]
    [AuthorizePerm("epicrisis", CrudType.View)]
    public async Task<ActionResult<EpicrisisRes>> Get([FromRoute] int id)
    {
        var response = await _epicrisisSvc.GetByIdAsync(id);
        return RaldezaStatus(response);
    }

    [HttpPost]
    [AuthorizePerm("epicrisis", CrudType.Create)]
    public async Task<ActionResult<EpicrisisRes>> Create([FromBody] EpicrisisReq dto)
    {
        var response = await _epicrisisSvc.AddAsync(dto);
        return RaldezaStatus(response);
    }

    [HttpPut("{id:int}")]
    [AuthorizePerm("epicrisis", CrudType.Edit)]
    public async Task<ActionResult<EpicrisisRes>> Edit([FromRoute] int id, [FromBody] EpicrisisReq dto)
    {
        var response = await _epicrisisSvc.UpdateAsync(id, dto);
        return RaldezaStatus(response);
    }

    /// <summary>
    /// Removal needs the Delete permission separately from Edit, and the action declares the
    /// non-generic ActionResult.
    /// </summary>
    [HttpDelete("{id:int}")]
    [AuthorizePerm("epicrisis", CrudType.Delete)]
    public async Task<ActionResult> Delete([FromRoute] int id)
    {
        var response = await _epicrisisSvc.RemoveAsync(id);
        return RaldezaStatus(response);
    }
}

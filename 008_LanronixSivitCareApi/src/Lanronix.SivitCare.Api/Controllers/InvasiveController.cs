/*
 * Serves HTTP endpoints for invasive records tied to a protocol number: listing, body-area
 * listing, fetching one record, create, edit, delete, two yes/no checks and an eject operation.
 * Every action awaits one IInvasiveSvc call and returns it through the inherited RaldezaStatus.
 * Every action also carries an AuthorizePerm attribute on the "invasive" resource, and its
 * CrudType decides which permission the caller needs.
 */
using LanroNix.AspNetCore.Controllers;
using LanroNix.AspNetCore.Hbys.Controllers;
using LanroNix.Model.Dto;
using Lanronix.SivitCare.Api.Middleware.Permission.Attributes;
using Lanronix.SivitCare.Api.Middleware.Permission.Enums;
using Lanronix.SivitCare.Api.Model.Dto;
using Lanronix.SivitCare.Api.Model.Dto.Request;
using Lanronix.SivitCare.Api.Services.Contracts;
using Microsoft.AspNetCore.Mvc;

namespace Lanronix.SivitCare.Api.Controllers;

public class InvasiveController : HbysAuthorizedController
{
    private readonly IInvasiveSvc _invasiveSvc;

    public InvasiveController(IInvasiveSvc invasiveSvc)
    {
        _invasiveSvc = invasiveSvc;
    }

    [HttpGet("all/{protocolNo:int}")]
    [AuthorizePerm("invasive", CrudType.View)]
    public async Task<ActionResult<IEnumerable<InvasiveDto>>> GetAll([FromRoute] int protocolNo)
    {
        var result = await _invasiveSvc.GetAllAsync(protocolNo);
        return RaldezaStatus(result);
    }


    /// <summary>
    /// Returns body areas for the protocol. The literal "bodyarea" suffix after the number keeps
    /// this route distinct from "all/{protocolNo:int}", so "all/3/bodyarea" lands here while
    /// "all/3" goes to GetAll.
    /// </summary>
    [HttpGet("all/{protocolNo:int}/bodyarea")]
    [AuthorizePerm("invasive", CrudType.View)]
    public async Task<ActionResult<IEnumerable<InvasiveDto>>> GetBodyArea([FromRoute] int protocolNo)
    {
        var result = await _invasiveSvc.GetBodyAreasAsync(protocolNo);
        return RaldezaStatus(result);
    }

    [HttpGet("{id:int}")]
    [AuthorizePerm("invasive", CrudType.View)]
    public async Task<ActionResult<InvasiveDto>> Get([FromRoute] int id)
    {
        var result = await _invasiveSvc.GetByIdAsync(id);
        return RaldezaStatus(result);
    }

    [HttpPost]
    [AuthorizePerm("invasive", CrudType.Create)]
    public async Task<ActionResult<InvasiveDto>> Create([FromBody] InvasiveReq dto)
    {
        var result = await _invasiveSvc.AddAsync(dto);
        return RaldezaStatus(result);
    }


    /// <summary>
    /// The [action] token is replaced by the method name, so this answers GET
    /// HasExpiredInvasive/{protocolNo}. Although it only reads, it asks for Create permission, as
    /// does the next check, so callers need Create rather than View permission.
    /// </summary>
    [HttpGet("[action]/{protocolNo:int}")]
    [AuthorizePerm("invasive", CrudType.Create)]
    public async Task<ActionResult<bool>> HasExpiredInvasive([FromRoute] int protocolNo)
    {
        var result = await _invasiveSvc.HasExpiredInvasiveAsync(protocolNo);
        return RaldezaStatus(result);
    }

    [HttpGet("[action]/{protocolNo:int}")]
    [AuthorizePerm("invasive", CrudType.Create)]
    public async Task<ActionResult<bool>> HasUpcomingInvasiveChange([FromRoute] int protocolNo)
    {
        var result = await _invasiveSvc.HasUpcomingInvasiveChangeAsync(protocolNo);
        return RaldezaStatus(result);
    }

    [HttpPut("{id:int}")]
    [AuthorizePerm("invasive", CrudType.Edit)]
    public async Task<ActionResult<InvasiveDto>> Edit([FromRoute] int id, [FromBody] InvasiveReq dto)
    {
        var result = await _invasiveSvc.UpdateAsync(id, dto);
        return RaldezaStatus(result);
    }

    /// <summary>
    /// Delete is gated by its own Delete permission, separate from the Edit permission used by Edit
    /// and Eject.
    /// </summary>
    [HttpDelete("{id:int}")]
    [AuthorizePerm("invasive", CrudType.Delete)]
    public async Task<ActionResult> Delete([FromRoute] int id)
    {
        var result = await _invasiveSvc.RemoveAsync(id);
        return RaldezaStatus(result);
    }

    /// <summary>
    /// Eject takes all of its input from the request body rather than a route id, and is gated by
    /// Edit permission like Edit itself.
    /// </summary>
    [HttpPost("eject")]
    [AuthorizePerm("invasive", CrudType.Edit)]
    public async Task<ActionResult<InvasiveDto>> Eject([FromBody] InvasiveEjectReq dto)
    {
        var result = await _invasiveSvc.EjectAsync(dto);
        return RaldezaStatus(result);
    }
}

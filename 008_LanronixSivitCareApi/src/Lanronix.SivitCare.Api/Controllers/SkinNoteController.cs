/*
 * Exposes HTTP endpoints that list, fetch, create, edit and delete skin note records by passing
 * each request to the injected ISkinNoteSvc. Each action awaits one service method and hands the
 * returned status object to RaldezaStatus from the base controller to build the response, so no
 * action inspects or reshapes data itself. The list is scoped by protocol number, while
 * single-record operations use the record id from the route.
 */
#region

using Lanronix.SivitCare.Api.Model.Dto;
using Lanronix.SivitCare.Api.Model.Dto.Request;
using Lanronix.SivitCare.Api.Services.Contracts;
using LanroNix.AspNetCore.Hbys.Controllers;
using LanroNix.Model.Dto;
using Microsoft.AspNetCore.Mvc;

#endregion

namespace Lanronix.SivitCare.Api.Controllers;

public class SkinNoteController : HbysAuthorizedController
{
    private readonly ISkinNoteSvc _skinNoteSvc;

    public SkinNoteController(ISkinNoteSvc skinNoteSvc)
    {
        _skinNoteSvc = skinNoteSvc;
    }

    [HttpGet("all/{protocolNo}")]
    public async Task<ActionResult<IEnumerable<SkinNoteDto>>> GetAll([FromRoute] int protocolNo)
    {
        var status = await _skinNoteSvc.GetAllAsync(protocolNo);
        return RaldezaStatus(status);
    }

    [HttpGet("{id}")]
    public async Task<ActionResult<SkinNoteDto>> Get([FromRoute] int id)
    {
        var status = await _skinNoteSvc.GetByIdAsync(id);
        return RaldezaStatus(status);
    }

    [HttpPost]
    public async Task<ActionResult<SkinNoteDto>> Create([FromBody] SkinNoteReq dto)
    {
        var status = await _skinNoteSvc.AddAsync(dto);
        return RaldezaStatus(status);
    }

    [HttpPut("{id}")]
    public async Task<ActionResult<SkinNoteDto>> Edit([FromRoute] int id, [FromBody] SkinNoteReq dto)
    {
        // The id comes from the route and the new values from the body, and the service receives
        // them as separate arguments.
        var status = await _skinNoteSvc.UpdateAsync(id, dto);
        return RaldezaStatus(status);
    }

    [HttpDelete("{id}")]
    public async Task<ActionResult> Delete([FromRoute] int id)
    {
        // Removal yields only a StatusDto with no record, so this action returns a plain
        // ActionResult rather than a typed one.
        StatusDto status = await _skinNoteSvc.RemoveAsync(id);
        return RaldezaStatus(status);
    }
}

/*
 * Lists the history events for a protocol number and marks one event as seen, delegating both to
 * IHistoryEventSvc. No AuthorizePerm attribute is applied here.
 */
using Lanronix.SivitCare.Api.Model.Dto;
using Lanronix.SivitCare.Api.Services.Contracts;
using LanroNix.AspNetCore.Hbys.Controllers;
using LanroNix.Model.Dto;
using Microsoft.AspNetCore.Mvc;

namespace Lanronix.SivitCare.Api.Controllers;

public class EventController : HbysAuthorizedController
{
    private readonly IHistoryEventSvc _historyEventSvc;

    public EventController(IHistoryEventSvc historyEventSvc)
    {
        _historyEventSvc = historyEventSvc;
    }
    [HttpGet("all/{protocolNo}")]
    public async Task<ActionResult<IEnumerable<HistoryEventDto>>> GetAll([FromRoute] int protocolNo)
    {
        StatusDto<IEnumerable<HistoryEventDto>> res = await _historyEventSvc.GetAllAsync(protocolNo);
        return RaldezaStatus(res);
    }   
    
    /// <summary>
    /// Marking as seen is mapped to the DELETE verb. Neither route in this controller has an :int
    /// constraint, so model binding is left to convert the id.
    /// </summary>
    [HttpDelete("seen/{id}")]
    public async Task<ActionResult> Seen([FromRoute] int id)
    {
        var res = await _historyEventSvc.SetSeenAsync(id);
        return RaldezaStatus(res);
    }
}

using Lanronix.VelviLio.Api.Model.Dto;
using Lanronix.VelviLio.Api.Services.Contracts;
using LanroNix.AspNetCore.Hbys.Controllers;
using LanroNix.Model.Dto;
using Microsoft.AspNetCore.Mvc;

namespace Lanronix.VelviLio.Api.Controllers;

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
    
    [HttpDelete("seen/{id}")]
    public async Task<ActionResult> Seen([FromRoute] int id)
    {
        var res = await _historyEventSvc.SetSeenAsync(id);
        return RaldezaStatus(res);
    }
}

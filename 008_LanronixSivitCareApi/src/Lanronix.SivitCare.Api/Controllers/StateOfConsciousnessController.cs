/*
 * Serves consciousness-state records over HTTP through IStateOfConsciousnessSvc. It has the same
 * list, get, create, edit and delete shape as the skin note controller, plus an endpoint for the
 * most recent record of a protocol. Every action makes one awaited service call and returns its
 * status through RaldezaStatus, so outcomes and status codes come from the service result and the
 * base controller, not from logic here.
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

public class StateOfConsciousnessController : HbysAuthorizedController
{
    private readonly IStateOfConsciousnessSvc _stateOfConsciousnessSvc;

    public StateOfConsciousnessController(IStateOfConsciousnessSvc stateOfConsciousnessSvc)
    {
        _stateOfConsciousnessSvc = stateOfConsciousnessSvc;
    }
    
    /// <summary>
    /// GetAll is attached to two routes, "all/{protocolNo}" and a plain GET on the controller's
    /// base route. In both cases protocolNo is bound only from route data.
    /// </summary>
    [HttpGet("all/{protocolNo}")]
    [HttpGet]
    public async Task<ActionResult<IEnumerable<StateOfConsciousnessDto>>> GetAll([FromRoute] int protocolNo)
    {
        var status = await _stateOfConsciousnessSvc.GetAllAsync(protocolNo);
        return RaldezaStatus(status);
    }

    [HttpGet("{id}")]
    public async Task<ActionResult<StateOfConsciousnessDto>> Get([FromRoute] int id)
    {
        var status = await _stateOfConsciousnessSvc.GetByIdAsync(id);
        return RaldezaStatus(status);
    }

    [HttpPost]
    public async Task<ActionResult<StateOfConsciousnessDto>> Create([FromBody] StateOfConsciousnessReq dto)
    {
        var status = await _stateOfConsciousnessSvc.AddAsync(dto);
        return RaldezaStatus(status);
    }

    [HttpPut("{id}")]
    public async Task<ActionResult<StateOfConsciousnessDto>> Edit([FromRoute] int id, [FromBody] StateOfConsciousnessReq dto)
    {
        var status = await _stateOfConsciousnessSvc.UpdateAsync(id, dto);
        return RaldezaStatus(status);
    }

    [HttpDelete("{id}")]
    public async Task<ActionResult> Delete([FromRoute] int id)
    {
        StatusDto status = await _stateOfConsciousnessSvc.RemoveAsync(id);
        return RaldezaStatus(status);
    }

    [HttpGet("latest/{protocolNo}")]
    public async Task<ActionResult<StateOfConsciousnessDto>> GetLatest([FromRoute] int protocolNo)
    {
        // Which record counts as latest is decided inside GetLatestAsync; this action only
        // forwards the protocol number.
        var status = await _stateOfConsciousnessSvc.GetLatestAsync(protocolNo);
        return RaldezaStatus(status);
    }
}

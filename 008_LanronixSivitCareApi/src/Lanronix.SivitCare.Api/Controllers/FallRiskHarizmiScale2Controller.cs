/*
 * Serves version 2.0 of the Harizmi fall-risk scale records through IFallRiskHarizmiScale2Svc. It
 * offers a list and a latest record by protocol number, plus read, create, edit and delete of one
 * record by id. Each result goes back through RaldezaStatus, and the controller keeps no state
 * beyond the service reference.
 */
using Lanronix.SivitCare.Api.Model.Dto.Request;
using Lanronix.SivitCare.Api.Model.Dto.Response;
using Lanronix.SivitCare.Api.Services.Contracts;
using LanroNix.AspNetCore.Hbys.Controllers;
using LanroNix.Model.Dto;
using Microsoft.AspNetCore.Mvc;

namespace Lanronix.SivitCare.Api.Controllers;

public class FallRiskHarizmiScale2Controller : HbysAuthorizedController
{
    private readonly IFallRiskHarizmiScale2Svc _harizmiScale2Svc;

    public FallRiskHarizmiScale2Controller(IFallRiskHarizmiScale2Svc harizmiScale2Svc)
    {
        _harizmiScale2Svc = harizmiScale2Svc;
    }

    /// <summary>
    /// ApiVersion sits on each action rather than on the class, so a new action here needs the
    /// attribute too in order to join version 2.0.
    /// </summary>
    [ApiVersion("2.0")]
    [HttpGet("all/{protocolNo:int}")]
    public async Task<ActionResult<IEnumerable<FallRiskHarizmiScale2Res>>> GetAll([FromRoute] int protocolNo)
    {
        StatusDto<IEnumerable<FallRiskHarizmiScale2Res>> res = await _harizmiScale2Svc.GetAllAsync(protocolNo);
        return RaldezaStatus(res);
    }

    [ApiVersion("2.0")]
    [HttpGet("{id:int}")]
    public async Task<ActionResult<FallRiskHarizmiScale2Res>> Get([FromRoute] int id)
    {
        StatusDto<FallRiskHarizmiScale2Res> res = await _harizmiScale2Svc.GetByIdAsync(id);
        return RaldezaStatus(res);
    }

    [ApiVersion("2.0")]
    [HttpPost]
    public async Task<ActionResult<FallRiskHarizmiScale2Res>> Create([FromBody] FallRiskHarizmiScale2Req dto)
    {
        StatusDto<FallRiskHarizmiScale2Res> res = await _harizmiScale2Svc.AddAsync(dto);
        return RaldezaStatus(res);
    }

    /// <summary>
    /// The record to change is named by the route id, which reaches UpdateAsync separately from the
    /// body values.
    /// </summary>
    [ApiVersion("2.0")]
    [HttpPut("{id:int}")]
    public async Task<ActionResult<FallRiskHarizmiScale2Res>> Edit([FromRoute] int id, [FromBody] FallRiskHarizmiScale2Req dto)
    {
        StatusDto<FallRiskHarizmiScale2Res> res = await _harizmiScale2Svc.UpdateAsync(id, dto);
        return RaldezaStatus(res);
    }

    [ApiVersion("2.0")]
    [HttpDelete("{id:int}")]
    public async Task<ActionResult> Delete([FromRoute] int id)
    {
        StatusDto res = await _harizmiScale2Svc.RemoveAsync(id);
        return RaldezaStatus(res);
    }

    /// <summary>
    /// "latest" is a literal segment, so it cannot be mistaken for the "{id:int}" route. Which
    /// record counts as the latest is left to the service.
    /// </summary>
    [ApiVersion("2.0")]
    [HttpGet("latest/{protocolNo:int}")]
    public async Task<ActionResult<FallRiskHarizmiScale2Res>> GetLatest([FromRoute] int protocolNo)
    {
        StatusDto<FallRiskHarizmiScale2Res> res = await _harizmiScale2Svc.GetLatestAsync(protocolNo);
        return RaldezaStatus(res);
    }
}

/*
 * Provides HTTP endpoints for isolation records of a protocol number: list, fetch by id, create,
 * edit, delete and fetch the latest record. Each action awaits one IIsolationSvc call and returns
 * its result through the inherited RaldezaStatus. None of these actions declares an AuthorizePerm
 * attribute.
 */
using LanroNix.AspNetCore.Controllers;
using LanroNix.AspNetCore.Hbys.Controllers;
using LanroNix.Model.Dto;
using Lanronix.SivitCare.Api.Model.Dto;
using Lanronix.SivitCare.Api.Model.Dto.Request;
using Lanronix.SivitCare.Api.Services.Contracts;
using Microsoft.AspNetCore.Mvc;

namespace Lanronix.SivitCare.Api.Controllers;

public class IsolationController : HbysAuthorizedController
{
    private readonly IIsolationSvc _isolationSvc;

    public IsolationController(IIsolationSvc isolationSvc)
    {
        _isolationSvc = isolationSvc;
    }

    [HttpGet("all/{protocolNo:int}")]
    public async Task<ActionResult<IEnumerable<IsolationDto>>> GetAll([FromRoute] int protocolNo)
    {
        var result = await _isolationSvc.GetAllAsync(protocolNo);
        return RaldezaStatus(result);
    }

    [HttpGet("{id:int}")]
    public async Task<ActionResult<IsolationDto>> Get([FromRoute] int id)
    {
        var result = await _isolationSvc.GetByIdAsync(id);
        return RaldezaStatus(result);
    }

    [HttpPost]
    public async Task<ActionResult<IsolationDto>> Create([FromBody] IsolationReq dto)
    {
        var result = await _isolationSvc.AddAsync(dto);
        return RaldezaStatus(result);
    }


    [HttpPut("{id:int}")]
    public async Task<ActionResult<IsolationDto>> Edit([FromRoute] int id, [FromBody] IsolationReq dto)
    {
        var result = await _isolationSvc.UpdateAsync(id, dto);
        return RaldezaStatus(result);
    }


    [HttpDelete("{id:int}")]
    public async Task<ActionResult> Delete([FromRoute] int id)
    {
        var result = await _isolationSvc.RemoveAsync(id);
        return RaldezaStatus(result);
    }

    /// <summary>
    /// Shares the protocol number with GetAll but returns a single record, and GetLatestAsync
    /// decides which one counts as latest. The "latest" literal prefix keeps it clear of
    /// "{id:int}", so "latest/12" reaches here with protocol number 12, while "12" fetches
    /// isolation record 12.
    /// </summary>
    [HttpGet("latest/{protocolNo:int}")]
    public async Task<ActionResult<IsolationDto>> GetLatest([FromRoute] int protocolNo)
    {
        var result = await _isolationSvc.GetLatestAsync(protocolNo);
        return RaldezaStatus(result);
    }
}

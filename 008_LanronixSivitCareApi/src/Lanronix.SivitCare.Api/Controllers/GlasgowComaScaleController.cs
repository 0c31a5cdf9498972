/*
 * Exposes Glasgow Coma Scale records over HTTP as thin async pass-throughs: each action forwards
 * its route or body values to the injected scale service and hands the returned status object to
 * RaldezaStatus to build the response. Records are listed, or their latest one fetched, by
 * protocol number, and are read, edited or deleted by record id.
 */
using Lanronix.SivitCare.Api.Model.Dto.Response;
using Lanronix.SivitCare.Api.Services.Contracts;
using LanroNix.AspNetCore.Hbys.Controllers;
using LanroNix.Model.Dto;
using Microsoft.AspNetCore.Mvc;

namespace Lanronix.SivitCare.Api.Controllers;

/// <summary>
/// Passing true makes any source reference to this type a compile error, but MVC discovers
/// controllers by reflection, so these routes are still served.
/// </summary>
[Obsolete("Use ScoreController", true)]
public class GlasgowComaScaleController : HbysAuthorizedController
{
    private readonly IGlasgowComaScaleSvc _glasgowComaScaleSvc;

    public GlasgowComaScaleController(IGlasgowComaScaleSvc glasgowComaScaleSvc)
    {
        _glasgowComaScaleSvc = glasgowComaScaleSvc;
    }

    /// <summary>
    /// The literal all prefix gives this route two segments, so it cannot clash with the
    /// single-segment {id} route below; latest/{protocolNo} is kept apart the same way.
    /// </summary>
    [HttpGet("all/{protocolNo}")]
    public async Task<ActionResult<IEnumerable<GlasgowComaScaleRes>>> GetAll([FromRoute] int protocolNo)
    {
        var result = await _glasgowComaScaleSvc.GetAllAsync(protocolNo);
        return RaldezaStatus(result);
    }
    
    [HttpGet("{id}")]
    public async Task<ActionResult<GlasgowComaScaleRes>> Get([FromRoute] int id)
    {
        var result = await _glasgowComaScaleSvc.GetByIdAsync(id);
        return RaldezaStatus(result);
    }

    [HttpPost]
    public async Task<ActionResult<GlasgowComaScaleRes>> Create([FromBody] GlasgowComaScaleRes dto)
    {
        StatusDto<GlasgowComaScaleRes> result = await _glasgowComaScaleSvc.AddAsync(dto);
        return RaldezaStatus(result);
    }

    [HttpPut("{id}")]
    public async Task<ActionResult<GlasgowComaScaleRes>> Edit(
        [FromRoute] int id, 
        [FromBody] GlasgowComaScaleRes dto)
    {
        StatusDto<GlasgowComaScaleRes> result = await _glasgowComaScaleSvc.UpdateAsync(id, dto);
        return RaldezaStatus(result);
    }

    [HttpDelete("{id}")]
    public async Task<ActionResult> Delete([FromRoute] int id)
    {
        StatusDto result = await _glasgowComaScaleSvc.RemoveAsync(id);
        return RaldezaStatus(result);
    }

    [HttpGet("latest/{protocolNo}")]
    public async Task<ActionResult<GlasgowComaScaleRes>> GetLatest([FromRoute] int protocolNo)
    {
        var result = await _glasgowComaScaleSvc.GetLatestAsync(protocolNo);
        return RaldezaStatus(result);
    }
}

/*
 * Provides create, read, update and delete for edema records, with listing scoped to a
 * pre-registration id. Each action awaits one IEdemaSvc call and returns its result through
 * RaldezaStatus. Unlike the drug delivery and epicrisis actions, none of these carries an
 * AuthorizePerm attribute.
 */
using Lanronix.SivitCare.Api.Model.Dto.Request;
using Lanronix.SivitCare.Api.Model.Dto.Response;
using Lanronix.SivitCare.Api.Services.Contracts;
using LanroNix.AspNetCore.Hbys.Controllers;
using Microsoft.AspNetCore.Mvc;

namespace Lanronix.SivitCare.Api.Controllers;

public class EdemaController : HbysAuthorizedController
{
    private readonly IEdemaSvc _edemaSvc;

    public EdemaController(IEdemaSvc edemaSvc)
    {
        _edemaSvc = edemaSvc;
    }

    /// <summary>
    /// The literal all segment keeps this route distinct from Get's {id:int}, and both need integer
    /// route values to match.
    /// </summary>
    [HttpGet("all/{preRegisterId:int}")]
    public async Task<ActionResult<IEnumerable<EdemaRes>>> GetAll([FromRoute] int preRegisterId)
    {
        var response = await _edemaSvc.GetAllAsync(preRegisterId);
        return RaldezaStatus(response);
    }

    [HttpGet("{id:int}")]
    public async Task<ActionResult<EdemaRes>> Get([FromRoute] int id)
    {
        var response = await _edemaSvc.GetByIdAsync(id);
        return RaldezaStatus(response);
    }

    [HttpPost]
    public async Task<ActionResult<EdemaRes>> Create([FromBody] EdemaReq dto)
    {
        var response = await _edemaSvc.AddAsync(dto);
        return RaldezaStatus(response);
    }

    /// <summary>
    /// The route id selects the record and the body supplies the new values, and both go to
    /// UpdateAsync together.
    /// </summary>
    [HttpPut("{id:int}")]
    public async Task<ActionResult<EdemaRes>> Edit([FromRoute] int id, [FromBody] EdemaReq dto)
    {
        var response = await _edemaSvc.UpdateAsync(id, dto);
        return RaldezaStatus(response);
    }

    [HttpDelete("{id:int}")]
    public async Task<ActionResult> Delete([FromRoute] int id)
    {
        var response = await _edemaSvc.RemoveAsync(id);
        return RaldezaStatus(response);
    }
}

/*
 * Exposes pain scale records through CRUD actions backed by IPainScaleSvc, and each action is
 * protected by AuthorizePerm on "painscale" with the matching CrudType. Results go to
 * RaldezaStatus with the response type given explicitly, either PainScaleDto or a sequence of it.
 * Delete uses the untyped form because it returns no body.
 */
using LanroNix.AspNetCore.Hbys.Controllers;
using LanroNix.Model.Dto;
using Lanronix.SivitCare.Api.Middleware.Permission.Attributes;
using Lanronix.SivitCare.Api.Middleware.Permission.Enums;
using Lanronix.SivitCare.Api.Model.Dto;
using Lanronix.SivitCare.Api.Model.Dto.Request;
using Lanronix.SivitCare.Api.Services.Contracts;
using Microsoft.AspNetCore.Mvc;

namespace Lanronix.SivitCare.Api.Controllers;

public class PainScaleController : HbysAuthorizedController
{
    private readonly IPainScaleSvc _painScaleSvc;

    public PainScaleController(IPainScaleSvc painScaleSvc)
    {
        _painScaleSvc = painScaleSvc;
    }

    /// <summary>
    /// Returns the pain scale entries the service finds for the pre-registration id in the route.
    /// </summary>
    [HttpGet("all/{preRegisterId:int}")]
    [AuthorizePerm("painscale", CrudType.View)]
    public async Task<ActionResult<IEnumerable<PainScaleDto>>> GetAll([FromRoute] int preRegisterId)
    {
        var retval = await _painScaleSvc.GetAllAsync(preRegisterId);
        return RaldezaStatus<IEnumerable<PainScaleDto>>(retval);
    }

    [HttpGet("{id:int}")]
    [AuthorizePerm("painscale", CrudType.View)]
    public async Task<ActionResult<PainScaleDto>> Get([FromRoute] int id)
    {
        var retval = await _painScaleSvc.GetByIdAsync(id);
        return RaldezaStatus<PainScaleDto>(retval);
    }

    [HttpPost]
    [AuthorizePerm("painscale", CrudType.Create)]
    public async Task<ActionResult<PainScaleDto>> Create([FromBody] PainScaleReq dto)
    {
        var retval = await _painScaleSvc.AddAsync(dto);
        return RaldezaStatus<PainScaleDto>(retval);
    }

    /// <summary>
    /// The id comes from the route and the new values from the body, and Edit permission is
    /// required.
    /// </summary>
    [HttpPut("{id:int}")]
    [AuthorizePerm("painscale", CrudType.Edit)]
    public async Task<ActionResult<PainScaleDto>> Edit([FromRoute] int id, [FromBody] PainScaleReq dto)
    {
        var retval = await _painScaleSvc.UpdateAsync(id, dto);
        return RaldezaStatus<PainScaleDto>(retval);
    }

    [HttpDelete("{id:int}")]
    [AuthorizePerm("painscale", CrudType.Delete)]
    public async Task<ActionResult> Delete([FromRoute] int id)
    {
        var retval = await _painScaleSvc.RemoveAsync(id);
        return RaldezaStatus(retval);
    }
}

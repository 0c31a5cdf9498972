/*
 * Serves epicrisis templates over HTTP. Each action passes its route or body values to the
 * injected IEpicrisisTemplateSvc, then hands the returned StatusDto to RaldezaStatus from the base
 * controller to build the response. Every action carries AuthorizePerm on the "epicrisistemplate"
 * key, with a CrudType that matches its verb.
 */
using Lanronix.SivitCare.Api.Middleware.Permission.Attributes;
using Lanronix.SivitCare.Api.Middleware.Permission.Enums;
using Lanronix.SivitCare.Api.Model.Dto.Request;
using Lanronix.SivitCare.Api.Model.Dto.Response;
using Lanronix.SivitCare.Api.Services.Contracts;
using LanroNix.AspNetCore.Hbys.Controllers;
using LanroNix.Model.Dto;
using Microsoft.AspNetCore.Mvc;

namespace Lanronix.SivitCare.Api.Controllers;

public class EpicrisisTemplateController : HbysAuthorizedController
{
    private readonly IEpicrisisTemplateSvc _epicrisisTemplateSvc;

    public EpicrisisTemplateController(IEpicrisisTemplateSvc epicrisisTemplateSvc)
    {
        _epicrisisTemplateSvc = epicrisisTemplateSvc;
    }

    /// <summary>
    /// "[action]" is replaced by the method name, so a request to GetAllByDoctorId/7 arrives here
    /// with doctorId 7. The int constraint stops non-numeric segments from matching this route.
    /// </summary>
    [HttpGet("[action]/{doctorId:int}")]
    [AuthorizePerm("epicrisistemplate", CrudType.View)]
    public async Task<ActionResult<StatusDto<EpicrisisTemplateRes>>> GetAllByDoctorId([FromRoute] int doctorId)
    {
        var            res = await _epicrisisTemplateSvc.GetAllAsync(doctorId);
        return RaldezaStatus(res);
    }
    /// <summary>
    /// All three segments must be integers for the route to match, and they reach the service in
    /// route order. The reply is typed with ProgressTemplateRes rather than EpicrisisTemplateRes.
    /// </summary>
    [HttpGet("[action]/{doctorId:int}/{preRegisterId:int}/{protocolNo:int}")]
    [AuthorizePerm("epicrisistemplate", CrudType.View)]
    public async Task<ActionResult<StatusDto<ProgressTemplateRes>>> GetAllFilledTemplatesByDoctorId([FromRoute] int doctorId, [FromRoute] int preRegisterId, [FromRoute] int protocolNo)
    {
        var            res = await _epicrisisTemplateSvc.GetAllFilledTemplatesAsync(doctorId, preRegisterId, protocolNo);
        return RaldezaStatus(res);
    }

    [HttpPost("[action]")]
    [AuthorizePerm("epicrisistemplate", CrudType.Create)]
    public async Task<ActionResult<StatusDto<EpicrisisTemplateRes>>> Add([FromBody] EpicrisisTemplateReq request)
    {
        StatusDto<EpicrisisTemplateRes>            res = await _epicrisisTemplateSvc.AddAsync(request);
        return RaldezaStatus(res);
    }

    [HttpPut("[action]")]
    [AuthorizePerm("epicrisistemplate", CrudType.Edit)]
    public async Task<ActionResult<StatusDto<EpicrisisTemplateRes>>> Update([FromBody] EpicrisisTemplateReq request)
    {
        // The id comes from the body, not the route. When request.Id is null, GetValueOrDefault
        // passes 0 to UpdateAsync.
        StatusDto<EpicrisisTemplateRes> res = await _epicrisisTemplateSvc.UpdateAsync(request.Id.GetValueOrDefault(), request);
        return RaldezaStatus(res);
    }

    [HttpDelete("[action]/{Id:int}")]
    [AuthorizePerm("epicrisistemplate", CrudType.Delete)]
    public async Task<ActionResult<StatusDto<EpicrisisTemplateRes>>> Delete([FromRoute] int Id)
    {
        var            res = await _epicrisisTemplateSvc.RemoveAsync(Id);
        return RaldezaStatus(res);
    }
}

/*
 * Serves five kinds of nurse precautionary form records (centralCatheter, kiIye, vip, urinary and
 * skiKde) over HTTP, each with the same five actions: list by preRegisterId, fetch one, create,
 * edit and delete. Every action gets its service from dependency injection for that call through
 * [FromServices] and awaits one async call on it. It then returns whatever RaldezaStatus makes of
 * the service's result. The controller holds no fields, so no state is shared between actions and
 * no call order is required.
 */
using LanroNix.AspNetCore.Hbys.Controllers;
using Lanronix.SivitCare.Api.Model.Dto.Request;
using Lanronix.SivitCare.Api.Model.Dto.Response;
using Lanronix.SivitCare.Api.Services.Contracts;
using LanroNix.Model.Dto;
using Microsoft.AspNetCore.Mvc;

namespace Lanronix.SivitCare.Api.Controllers;

/// <summary>
/// RaldezaStatus comes from HbysAuthorizedController. The route templates below don't start with
/// '/', so they combine with any route the base class or conventions supply.
/// </summary>
public class NursePrecautionaryFormsController : HbysAuthorizedController
{
    /// <summary>
    /// The :int constraint makes a non-numeric segment fail to match this route instead of reaching
    /// binding. For example, GET centralCatheter/all/42 passes 42 to GetAllAsync, which selects the
    /// records to list.
    /// </summary>
    [HttpGet("centralCatheter/all/{preRegisterId:int}")]
    public async Task<ActionResult<IEnumerable<NpCentralCatheterRes>>> GetAllCentralCatheter([FromRoute] int preRegisterId, [FromServices] INpCentralCatheterSvc svc)
    {
        var result = await svc.GetAllAsync(preRegisterId);
        return RaldezaStatus(result);
    }

    /// <summary>
    /// A path of centralCatheter/all can never land here, because the literal 'all' fails the int
    /// constraint.
    /// </summary>
    [HttpGet("centralCatheter/{id:int}")]
    public async Task<ActionResult<NpCentralCatheterRes>> GetCentralCatheter([FromRoute] int id, [FromServices] INpCentralCatheterSvc svc)
    {
        var result = await svc.GetByIdAsync(id);
        return RaldezaStatus(result);
    }

    [HttpPost("centralCatheter")]
    public async Task<ActionResult<NpCentralCatheterRes>> CreateCentralCatheter([FromBody] NpCentralCatheterReq dto, [FromServices] INpCentralCatheterSvc svc)
    {
        // The bound body goes to AddAsync as is, with no checks in the controller.
        var result = await svc.AddAsync(dto);
        return RaldezaStatus(result);
    }

    [HttpPut("centralCatheter/{id:int}")]
    public async Task<ActionResult<NpCentralCatheterRes>> EditCentralCatheter([FromRoute] int id, [FromBody] NpCentralCatheterReq dto, [FromServices] INpCentralCatheterSvc svc)
    {
        // The route id and the body are passed separately, so the URL names the record to update.
        // The controller never compares id with anything inside dto.
        var result = await svc.UpdateAsync(id, dto);
        return RaldezaStatus(result);
    }

    [HttpDelete("centralCatheter/{id:int}")]
    public async Task<ActionResult> DeleteCentralCatheter([FromRoute] int id, [FromServices] INpCentralCatheterSvc svc)
    {
        var result = await svc.RemoveAsync(id);
        return RaldezaStatus(result);
    }

    /// <summary>
    /// This group repeats the centralCatheter pattern with its own service and DTO types. Each
    /// group resolves a different interface, so changing one group leaves the others untouched.
    /// </summary>
    [HttpGet("kiIye/all/{preRegisterId:int}")]
    public async Task<ActionResult<IEnumerable<NpKiIyeRes>>> GetAllKiIye([FromRoute] int preRegisterId, [FromServices] INpKiIyeSvc svc)
    {
        var result = await svc.GetAllAsync(preRegisterId);
        return RaldezaStatus(result);
    }

    [HttpGet("kiIye/{id:int}")]
    public async Task<ActionResult<NpKiIyeRes>> GetKiIye([FromRoute] int id, [FromServices] INpKiIyeSvc svc)
    {
        // A non-numeric id never reaches GetByIdAsync, because the :int constraint on the route
        // stops it first.
        var result = await svc.GetByIdAsync(id);
        return RaldezaStatus(result);
    }

    [HttpPost("kiIye")]
    public async Task<ActionResult<NpKiIyeRes>> CreateKiIye([FromBody] NpKiIyeReq dto, [FromServices] INpKiIyeSvc svc)
    {
        var result = await svc.AddAsync(dto);
        return RaldezaStatus(result);
    }

    [HttpPut("kiIye/{id:int}")]
    public async Task<ActionResult<NpKiIyeRes>> EditKiIye([FromRoute] int id, [FromBody] NpKiIyeReq dto, [FromServices] INpKiIyeSvc svc)
    {
        // As with the other edits, the record is chosen by the route id, not by the body.
        var result = await svc.UpdateAsync(id, dto);
        return RaldezaStatus(result);
    }

    [HttpDelete("kiIye/{id:int}")]
    public async Task<ActionResult> DeleteKiIye([FromRoute] int id, [FromServices] INpKiIyeSvc svc)
    {
        var result = await svc.RemoveAsync(id);
        return RaldezaStatus(result);
    }

    /// <summary>
    /// The vip group follows the same list, get, create, edit and delete shape, built on NpVipReq,
    /// NpVipRes and INpVipSvc.
    /// </summary>
    [HttpGet("vip/all/{preRegisterId:int}")]
    public async Task<ActionResult<IEnumerable<NpVipRes>>> GetAllVip([FromRoute] int preRegisterId, [FromServices] INpVipSvc svc)
    {
        var result = await svc.GetAllAsync(preRegisterId);
        return RaldezaStatus(result);
    }

    [HttpGet("vip/{id:int}")]
    public async Task<ActionResult<NpVipRes>> GetVip([FromRoute] int id, [FromServices] INpVipSvc svc)
    {
        var result = await svc.GetByIdAsync(id);
        return RaldezaStatus(result);
    }

    [HttpPost("vip")]
    public async Task<ActionResult<NpVipRes>> CreateVip([FromBody] NpVipReq dto, [FromServices] INpVipSvc svc)
    {
        var result = await svc.AddAsync(dto);
        return RaldezaStatus(result);
    }

    [HttpPut("vip/{id:int}")]
    public async Task<ActionResult<NpVipRes>> EditVip([FromRoute] int id, [FromBody] NpVipReq dto, [FromServices] INpVipSvc svc)
    {
        var result = await svc.UpdateAsync(id, dto);
        return RaldezaStatus(result);
    }

    [HttpDelete("vip/{id:int}")]
    public async Task<ActionResult> DeleteVip([FromRoute] int id, [FromServices] INpVipSvc svc)
    {
        var result = await svc.RemoveAsync(id);
        return RaldezaStatus(result);
    }

    /// <summary>
    /// The route segment is 'urinary' while the types are NpUrinaryCatheterReq and
    /// NpUrinaryCatheterRes, so clients address this form by the shorter name.
    /// </summary>
    [HttpGet("urinary/all/{preRegisterId:int}")]
    public async Task<ActionResult<IEnumerable<NpUrinaryCatheterRes>>> GetAllUrinary([FromRoute] int preRegisterId, [FromServices] INpUrinaryCatheterSvc svc)
    {
        var result = await svc.GetAllAsync(preRegisterId);
        return RaldezaStatus(result);
    }

    [HttpGet("urinary/{id:int}")]
    public async Task<ActionResult<NpUrinaryCatheterRes>> GetUrinary([FromRoute] int id, [FromServices] INpUrinaryCatheterSvc svc)
    {
        var result = await svc.GetByIdAsync(id);
        return RaldezaStatus(result);
    }

    [HttpPost("urinary")]
    public async Task<ActionResult<NpUrinaryCatheterRes>> CreateUrinary([FromBody] NpUrinaryCatheterReq dto, [FromServices] INpUrinaryCatheterSvc svc)
    {
        var result = await svc.AddAsync(dto);
        return RaldezaStatus(result);
    }

    [HttpPut("urinary/{id:int}")]
    public async Task<ActionResult<NpUrinaryCatheterRes>> EditUrinary([FromRoute] int id, [FromBody] NpUrinaryCatheterReq dto, [FromServices] INpUrinaryCatheterSvc svc)
    {
        var result = await svc.UpdateAsync(id, dto);
        return RaldezaStatus(result);
    }

    [HttpDelete("urinary/{id:int}")]
    public async Task<ActionResult> DeleteUrinary([FromRoute] int id, [FromServices] INpUrinaryCatheterSvc svc)
    {
        var result = await svc.RemoveAsync(id);
        return RaldezaStatus(result);
    }


    /// <summary>
    /// The skiKde group follows the same five-action shape with INpSkiKdeSvc.
    /// </summary>
    [HttpGet("skiKde/all/{preRegisterId:int}")]
    public async Task<ActionResult<IEnumerable<NpSkiKdeRes>>> GetAllSkiKde([FromRoute] int preRegisterId, [FromServices] INpSkiKdeSvc svc)
    {
        var result = await svc.GetAllAsync(preRegisterId);
        return RaldezaStatus(result);
    }

    [HttpGet("skiKde/{id:int}")]
    public async Task<ActionResult<NpSkiKdeRes>> GetSkiKde([FromRoute] int id, [FromServices] INpSkiKdeSvc svc)
    {
        var result = await svc.GetByIdAsync(id);
        return RaldezaStatus(result);
    }

    [HttpPost("skiKde")]
    public async Task<ActionResult<NpSkiKdeRes>> CreateSkiKde([FromBody] NpSkiKdeReq dto, [FromServices] INpSkiKdeSvc svc)
    {
        var result = await svc.AddAsync(dto);
        return RaldezaStatus(result);
    }

    [HttpPut("skiKde/{id:int}")]
    public async Task<ActionResult<NpSkiKdeRes>> EditSkiKde([FromRoute] int id, [FromBody] NpSkiKdeReq dto, [FromServices] INpSkiKdeSvc svc)
    {
        // The route id goes to UpdateAsync as its first argument, ahead of the body.
        var result = await svc.UpdateAsync(id, dto);
        return RaldezaStatus(result);
    }

    [HttpDelete("skiKde/{id:int}")]
    public async Task<ActionResult> DeleteSkiKde([FromRoute] int id, [FromServices] INpSkiKdeSvc svc)
    {
        // Like every delete here, it returns no typed body, only what RaldezaStatus builds from
        // RemoveAsync.
        var result = await svc.RemoveAsync(id);
        return RaldezaStatus(result);
    }
}

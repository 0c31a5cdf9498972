/*
 * Handles nutrition history records with CRUD actions plus a latest-value lookup, and each action
 * forwards to INutritionHistorySvc. Permissions are checked against the "nutrition" resource, the
 * same key OrderController uses for its date update, so one grant governs both controllers. Every
 * action except GetLastValue wraps the service result with RaldezaStatus.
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

public class NutritionHistoryController : HbysAuthorizedController
{
    private readonly INutritionHistorySvc _nutritionHistorySvc;

    public NutritionHistoryController(INutritionHistorySvc nutritionHistorySvc)
    {
        _nutritionHistorySvc = nutritionHistorySvc;
    }

    [HttpGet("all/{preRegisterId:int}")]
    [AuthorizePerm("nutrition", CrudType.View)]
    public async Task<ActionResult<IEnumerable<Model.Dto.Response.NutritionHistoryRes>>> GetAll([FromRoute] int preRegisterId)
    {
        var retval = await _nutritionHistorySvc.GetAllAsync(preRegisterId);
        return RaldezaStatus(retval);
    }

    /// <summary>
    /// "latest" is a literal segment, so this route does not clash with the {id:int} route below.
    /// </summary>
    [HttpGet("latest/{preRegisterId:int}")]
    [AuthorizePerm("nutrition", CrudType.View)]
    public async Task<ActionResult<string>> GetLastValue([FromRoute] int preRegisterId)
    {
        // The value is returned as-is rather than passed through RaldezaStatus, so the response is
        // built from the service value by the framework's ActionResult conversion alone.
        var retval = await _nutritionHistorySvc.GetLastValueAsync(preRegisterId);
        return retval;
    }

    [HttpGet("{id:int}")]
    [AuthorizePerm("nutrition", CrudType.View)]
    public async Task<ActionResult<Model.Dto.Response.NutritionHistoryRes>> Get([FromRoute] int id)
    {
        var retval = await _nutritionHistorySvc.GetByIdAsync(id);
        return RaldezaStatus(retval);
    }

    [HttpPost]
    [AuthorizePerm("nutrition", CrudType.Create)]
    public async Task<ActionResult<Model.Dto.Response.NutritionHistoryRes>> Create([FromBody] NutritionHistoryReq dto)
    {
        var retval = await _nutritionHistorySvc.AddAsync(dto);
        return RaldezaStatus(retval);
    }

    /// <summary>
    /// Requires Edit permission, and the route id and body payload are handed to UpdateAsync
    /// together.
    /// </summary>
    [HttpPut("{id:int}")]
    [AuthorizePerm("nutrition", CrudType.Edit)]
    public async Task<ActionResult<Model.Dto.Response.NutritionHistoryRes>> Edit([FromRoute] int id, [FromBody] NutritionHistoryReq dto)
    {
        var retval = await _nutritionHistorySvc.UpdateAsync(id, dto);
        return RaldezaStatus(retval);
    }

    /// <summary>
    /// Delete needs its own Delete permission, separate from Edit.
    /// </summary>
    [HttpDelete("{id:int}")]
    [AuthorizePerm("nutrition", CrudType.Delete)]
    public async Task<ActionResult> Delete([FromRoute] int id)
    {
        var retval = await _nutritionHistorySvc.RemoveAsync(id);
        return RaldezaStatus(retval);
    }
}

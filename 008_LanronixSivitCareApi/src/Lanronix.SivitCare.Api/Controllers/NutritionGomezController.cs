/*
 * Serves Gomez nutrition records through five CRUD actions. Each action delegates to
 * INutritionGomezSvc and wraps the result with RaldezaStatus. Every action is gated by
 * AuthorizePerm on the "nutritiongomez" resource, with a CrudType that matches the operation, so
 * View permission covers both the list and the single-record read.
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

public class NutritionGomezController : HbysAuthorizedController
{
    private readonly INutritionGomezSvc _nutritionGomezSvc;

    public NutritionGomezController(INutritionGomezSvc nutritionGomezSvc)
    {
        _nutritionGomezSvc = nutritionGomezSvc;
    }

    /// <summary>
    /// Lists the records for one pre-registration id, and the int constraint keeps non-numeric ids
    /// from reaching this action.
    /// </summary>
    [HttpGet("all/{preRegisterId:int}")]
    [AuthorizePerm("nutritiongomez", CrudType.View)]
    public async Task<ActionResult<IEnumerable<Model.Dto.Response.NutritionGomezRes>>> GetAll([FromRoute] int preRegisterId)
    {
        var retval = await _nutritionGomezSvc.GetAllAsync(preRegisterId);
        return RaldezaStatus(retval);
    }

    [HttpGet("{id:int}")]
    [AuthorizePerm("nutritiongomez", CrudType.View)]
    public async Task<ActionResult<Model.Dto.Response.NutritionGomezRes>> Get([FromRoute] int id)
    {
        var retval = await _nutritionGomezSvc.GetByIdAsync(id);
        return RaldezaStatus(retval);
    }

    /// <summary>
    /// Needs Create permission rather than Edit, so a user who can edit records may still be
    /// refused here.
    /// </summary>
    [HttpPost]
    [AuthorizePerm("nutritiongomez", CrudType.Create)]
    public async Task<ActionResult<Model.Dto.Response.NutritionGomezRes>> Create([FromBody] NutritionGomezReq dto)
    {
        var retval = await _nutritionGomezSvc.AddAsync(dto);
        return RaldezaStatus(retval);
    }

    [HttpPut("{id:int}")]
    [AuthorizePerm("nutritiongomez", CrudType.Edit)]
    public async Task<ActionResult<Model.Dto.Response.NutritionGomezRes>> Edit([FromRoute] int id, [FromBody] NutritionGomezReq dto)
    {
        var retval = await _nutritionGomezSvc.UpdateAsync(id, dto);
        return RaldezaStatus(retval);
    }

    /// <summary>
    /// Delete returns a plain ActionResult with no typed body, unlike the read and write actions
    /// above it.
    /// </summary>
    [HttpDelete("{id:int}")]
    [AuthorizePerm("nutritiongomez", CrudType.Delete)]
    public async Task<ActionResult> Delete([FromRoute] int id)
    {
        var retval = await _nutritionGomezSvc.RemoveAsync(id);
        return RaldezaStatus(retval);
    }
}

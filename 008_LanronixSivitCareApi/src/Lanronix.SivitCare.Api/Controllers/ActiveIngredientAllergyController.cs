/*
 * Serves HTTP endpoints for active-ingredient allergy records. Each action awaits exactly one call
 * on the injected IActiveIngredientAllergySvc and returns whatever RaldezaStatus builds from the
 * service response, so the controller holds no state or logic of its own. Routes use the
 * "[action]" token, so each path ends in the method name, for example GetAll/42.
 */
using Lanronix.SivitCare.Api.Model.Dto.Request;
using Lanronix.SivitCare.Api.Model.Dto.Response;
using Lanronix.SivitCare.Api.Services.Contracts;
using LanroNix.AspNetCore.Hbys.Controllers;
using LanroNix.Model.Dto;
using Microsoft.AspNetCore.Mvc;

namespace Lanronix.SivitCare.Api.Controllers;

public class ActiveIngredientAllergyController : HbysAuthorizedController
{
    private readonly IActiveIngredientAllergySvc _activeIngredientAllergySvc;

    public ActiveIngredientAllergyController(IActiveIngredientAllergySvc activeIngredientAllergySvc)
    {
        _activeIngredientAllergySvc = activeIngredientAllergySvc;
    }

    /// <summary>
    /// Because of the int constraint, a non-numeric segment such as GetAll/abc matches no route and
    /// never reaches this action.
    /// </summary>
    [HttpGet(template: "[action]/{preRegisterId:int}")]
    public async Task<ActionResult<IEnumerable<ActiveIngredientAllergyRes>>> GetAll(int preRegisterId)
    {
        var response = await _activeIngredientAllergySvc.GetAllByPreRegisterId(preRegisterId);
        return RaldezaStatus(response);
    }

    [HttpGet(template: "[action]")]
    public async Task<ActionResult<IEnumerable<ActiveIngredientItemRes>>> GetActiveIngredients()
    {
        var response = await _activeIngredientAllergySvc.GetActiveIngredients();
        return RaldezaStatus(response);
    }

    [HttpPost(template: "[action]")]
    public async Task<ActionResult<StatusDto<ActiveIngredientAllergyRes>>> Add(
        [FromBody] ActiveIngredientAllergyReq request)
    {
        var response = await _activeIngredientAllergySvc.AddAsync(request);
        return RaldezaStatus(response);
    }

    /// <summary>
    /// The record id comes from the route and the new field values come from the JSON body, and
    /// UpdateAsync receives both together.
    /// </summary>
    [HttpPut(template: "[action]/{id:int}")]
    public async Task<ActionResult<StatusDto<ActiveIngredientAllergyRes>>> Update([FromRoute] int id,
        [FromBody] ActiveIngredientAllergyReq request)
    {
        var response = await _activeIngredientAllergySvc.UpdateAsync(id, request);
        return RaldezaStatus(response);
    }

    [HttpDelete(template: "[action]/{id:int}")]
    public async Task<ActionResult<StatusDto<ActiveIngredientAllergyRes>>> Delete(int id)
    {
        var response = await _activeIngredientAllergySvc.RemoveAsync(id);
        return RaldezaStatus(response);
    }
}

/*
 * Exposes drug allergy records over HTTP: list them by pre-registration id, list the selectable
 * drugs, and add, update or remove single records. Each action awaits one call on the injected
 * IDrugAllergySvc and passes its result straight to RaldezaStatus, so all validation and data
 * access sit behind the service. Routes use the [action] token, so the path segment is the method
 * name, as in GetAll/5 or Update/12.
 */
using Lanronix.SivitCare.Api.Model.Dto.Request;
using Lanronix.SivitCare.Api.Model.Dto.Response;
using Lanronix.SivitCare.Api.Services.Contracts;
using LanroNix.AspNetCore.Hbys.Controllers;
using LanroNix.Model.Dto;
using Microsoft.AspNetCore.Mvc;

namespace Lanronix.SivitCare.Api.Controllers;

public class DrugAllergyController : HbysAuthorizedController
{
    private readonly IDrugAllergySvc _drugAllergySvc;

    public DrugAllergyController(
        IDrugAllergySvc drugAllergySvc)
    {
        _drugAllergySvc = drugAllergySvc;
    }

    /// <summary>
    /// The int constraint means a non-numeric segment does not match this route, so the service is
    /// never called with an unparsed id.
    /// </summary>
    [HttpGet("[action]/{preRegisterId:int}")]
    public async Task<ActionResult<IEnumerable<DrugAllergyRes>>> GetAll(int preRegisterId)
    {
        var response = await _drugAllergySvc.GetAllByPreRegisterId(preRegisterId);
        return RaldezaStatus(response);
    }

    [HttpGet("[action]")]
    public async Task<ActionResult<IEnumerable<DrugAllergyItemDto>>> GetDrugs()
    {
        var response = await _drugAllergySvc.GetDrugs();
        return RaldezaStatus(response);
    }

    [HttpPost("[action]")]
    public async Task<ActionResult<StatusDto<DrugAllergyRes>>> Add([FromBody] DrugAllergyReq request)
    {
        var response = await _drugAllergySvc.AddAsync(request);

        return RaldezaStatus(response);
    }

    [HttpPut("[action]/{id:int}")]
    public async Task<ActionResult<StatusDto<DrugAllergyRes>>> Update([FromRoute] int id, [FromBody] DrugAllergyReq request)
    {
        var response = await _drugAllergySvc.UpdateAsync(id, request);

        return RaldezaStatus(response);
    }

    [HttpDelete("[action]/{id:int}")]
    public async Task<ActionResult<StatusDto<DrugAllergyRes>>> Delete(int id)
    {
        var response = await _drugAllergySvc.RemoveAsync(id);

        return RaldezaStatus(response);
    }
}

/*
 * Exposes GET endpoints that each report, as a bool, whether one care requirement is complete for
 * a pre-registration. Every action forwards its route values unchanged to the matching
 * IRequirementCheckSvc method, awaits it and hands the result to RaldezaStatus to build the
 * response. The injected service is the controller's only state.
 */
using Lanronix.SivitCare.Api.Services.Contracts;
using Lanronix.SivitCare.Ef.Entities.Enums;
using LanroNix.AspNetCore.Hbys.Controllers;
using LanroNix.Model.Dto;
using Microsoft.AspNetCore.Mvc;

namespace Lanronix.SivitCare.Api.Controllers;

public class RequirementCheckController : HbysAuthorizedController
{
    private readonly IRequirementCheckSvc _svc;

    public RequirementCheckController(IRequirementCheckSvc svc)
    {
        _svc = svc;
    }

    /// <summary>
    /// The [action] token becomes the method name, so the template resolves to
    /// HasCompletedApacheScore/{preRegisterId}. The :int constraint means a non-integer id does not
    /// match this route at all.
    /// </summary>
    [HttpGet("[action]/{preRegisterId:int}")]
    public async Task<ActionResult<bool>> HasCompletedApacheScore([FromRoute] int preRegisterId)
    {
        var res = await _svc.HasCompletedApacheScore(preRegisterId);
        return RaldezaStatus(res);
    }

    [HttpGet("[action]/{preRegisterId:int}")]
    public async Task<ActionResult<bool>> HasCompletedGKSScore([FromRoute] int preRegisterId)
    {
        var res = await _svc.HasCompletedGKSScore(preRegisterId);
        return RaldezaStatus(res);
    }

    [HttpGet("[action]/{preRegisterId:int}")]
    public async Task<ActionResult<bool>> HasCompletedPressureSore(int preRegisterId)
    {
        var res = await _svc.HasCompletedPressureSore(preRegisterId);
        return RaldezaStatus(res);
    }

    [HttpGet("[action]/{preRegisterId:int}")]
    public async Task<ActionResult<bool>> HasCompletedProgressNote(int preRegisterId)
    {
        var res = await _svc.HasCompletedProgressNote(preRegisterId);
        return RaldezaStatus(res);
    }

    [HttpGet("[action]/{preRegisterId:int}")]
    public async Task<ActionResult<bool>> HasCompletedPatientRelativeInformation(int preRegisterId)
    {
        var res = await _svc.HasCompletedPatientRelativeInformation(preRegisterId);
        return RaldezaStatus(res);
    }

    /// <summary>
    /// Three path segments are needed in this order, e.g. HasCompletedVital/{vitalType}/42/3, and
    /// all three go to the service unchanged.
    /// </summary>
    [HttpGet("[action]/{vitalType}/{preRegisterId:int}/{protocolNo:int}")]
    public async Task<ActionResult<bool>> HasCompletedVital([FromRoute] VitalType vitalType,
        [FromRoute] int preRegisterId, [FromRoute] int protocolNo)
    {
        var res = await _svc.HasCompletedVital(vitalType, preRegisterId, protocolNo);
        return RaldezaStatus(res);
    }
    
    [HttpGet("[action]/{preRegisterId:int}")]
    public async Task<ActionResult<bool>> HasCompletedNutrition(int preRegisterId)
    {
        var res = await _svc.HasCompletedNutrition(preRegisterId);
        return RaldezaStatus(res);
    }

}

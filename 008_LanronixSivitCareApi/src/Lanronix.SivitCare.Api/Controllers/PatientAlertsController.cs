/*
 * Answers three yes/no questions about a pre-registration: HasVAP, HasSepsis and HasSepticShock.
 * Each calls the matching IPatientAlertsSvc method and wraps the bool with RaldezaStatus. None of
 * these actions carries AuthorizePerm.
 */
using LanroNix.AspNetCore.Hbys.Controllers;
using Lanronix.SivitCare.Api.Services.Contracts;
using Microsoft.AspNetCore.Mvc;

namespace Lanronix.SivitCare.Api.Controllers;

public class PatientAlertsController : HbysAuthorizedController
{
    private readonly IPatientAlertsSvc _svc;

    public PatientAlertsController(IPatientAlertsSvc svc)
    {
        _svc = svc;
    }

    /// <summary>
    /// The [action] token is replaced by the method name, which gives routes such as
    /// HasVAP/{preRegisterId}.
    /// </summary>
    [HttpGet("[action]/{preRegisterId:int}")]
    public async Task<ActionResult<bool>> HasVAP([FromRoute] int preRegisterId)
    {
        var retval = await _svc.HasVAP(preRegisterId);
        return RaldezaStatus<bool>(retval);
    }
    
    [HttpGet("[action]/{preRegisterId:int}")]
    public async Task<ActionResult<bool>> HasSepsis([FromRoute] int preRegisterId)
    {
        var retval = await _svc.HasSepsis(preRegisterId);
        return RaldezaStatus<bool>(retval);
    }
    
    [HttpGet("[action]/{preRegisterId:int}")]
    public async Task<ActionResult<bool>> HasSepticShock([FromRoute] int preRegisterId)
    {
        var retval = await _svc.HasSepticShock(preRegisterId);
        return RaldezaStatus<bool>(retval);
    }
}

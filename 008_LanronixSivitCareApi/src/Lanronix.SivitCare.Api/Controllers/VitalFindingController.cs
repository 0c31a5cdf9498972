/*
 * Handles patient vital findings: listing, latest entry and creation, each forwarding its input to
 * IVitalFindingSvc and returning the result through RaldezaStatus. The class is marked Obsolete
 * with error set to true, so any source reference to it fails to compile, and the message points
 * to VitalController.
 */
using LanroNix.AspNetCore.Controllers;
using LanroNix.AspNetCore.Hbys.Controllers;
using Lanronix.SivitCare.Api.Services.Contracts;
using Microsoft.AspNetCore.Mvc;
using LanroNix.Model;
using LanroNix.Model.Dto;
using Lanronix.SivitCare.Api.Model.Dto.Request;
using Lanronix.SivitCare.Api.Model.Dto.Response;

namespace Lanronix.SivitCare.Api.Controllers;

/// <summary>
///     Use VitalController
/// </summary>
[Obsolete("Use VitalController", true)]
public class VitalFindingController : HbysAuthorizedController
{
    private readonly IVitalFindingSvc _vitalFindingSvc;

    public VitalFindingController(IVitalFindingSvc vitalFindingSvc)
    {
        _vitalFindingSvc = vitalFindingSvc;
    }

    /// <summary>
    /// Unlike VitalController's routes, patientId has no int constraint, so a non-numeric segment
    /// matches the route and is left to model binding.
    /// </summary>
    [HttpGet("all/{patientId}")]
    public async Task<ActionResult<IEnumerable<VitalFindingRes>>> GetAll([FromRoute]int patientId)
    {
        var result = await _vitalFindingSvc.GetAllAsync(patientId);
        return RaldezaStatus(result);
    }

    [HttpGet("latest/{patientId}")]
    public async Task<ActionResult<VitalFindingRes>> GetLatest([FromRoute] int patientId)
    {
        var result = await _vitalFindingSvc.GetLatestAsync(patientId);
        return RaldezaStatus(result);
    }
    
    [HttpPost]
    public async Task<ActionResult<StatusDto>> Create([FromBody]VitalFindingReq dto)
    {
        var result = await _vitalFindingSvc.AddAsync(dto);
        return RaldezaStatus(result);
    }
}

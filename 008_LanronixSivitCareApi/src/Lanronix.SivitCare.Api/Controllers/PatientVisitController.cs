/*
 * Exposes HTTP endpoints that read a patient's visits and reassign the physician, responsible
 * physician, nurse or room bed of a visit. Each action passes its route, query or body input to
 * the injected IPatientVisitSvc. It then hands the awaited result to the inherited RaldezaStatus,
 * which produces the returned ActionResult. Reads carry the "patient" View permission and changes
 * carry Edit.
 */
using System.Collections.Generic;
using System.Threading.Tasks;
using Lanronix.SivitCare.Api.Middleware.Permission.Attributes;
using Lanronix.SivitCare.Api.Middleware.Permission.Enums;
using Lanronix.SivitCare.Api.Model.Dto;
using Lanronix.SivitCare.Api.Model.Dto.Request;
using Lanronix.SivitCare.Api.Services.Contracts;
using LanroNix.AspNetCore.Hbys.Controllers;
using LanroNix.Model.Dto;
using Microsoft.AspNetCore.Mvc;

namespace Lanronix.SivitCare.Api.Controllers;

public class PatientVisitController : HbysAuthorizedController
{
    /// <summary>
    /// Injected once per controller and shared by every action; the controller holds no other
    /// state.
    /// </summary>
    private readonly IPatientVisitSvc _visitSvc;

    public PatientVisitController(IPatientVisitSvc visitSvc)
    {
        _visitSvc = visitSvc;
    }

    /// <summary>
    /// The int constraint means a non-numeric segment does not match this route at all.
    /// </summary>
    [HttpGet("historys/{patientId:int}")]
    [AuthorizePerm("patient", CrudType.View)]
    public async Task<ActionResult<IEnumerable<PatientVisitDto>>> GetFiles([FromRoute] int patientId)
    {
        var result = await _visitSvc.GetHistoryAsync(patientId);
        return RaldezaStatus(result);
    }

    [HttpGet("{id:int}")]
    [AuthorizePerm("patient", CrudType.View)]
    public async Task<ActionResult<PatientVisitDto>> GetById([FromRoute] int id)
    {
        var result = await _visitSvc.GetByIdAsync(id);
        return RaldezaStatus(result);
    }

    /// <summary>
    /// Both ids are read from the query string, for example
    /// summary?patientId=5&amp;preRegisterId=12.
    /// </summary>
    [HttpGet("summary")]
    [AuthorizePerm("patient", CrudType.View)]
    public async Task<ActionResult<PatientVisitSummaryDto>> GetSummary([FromQuery] int patientId,
        [FromQuery] int preRegisterId)
    {
        var result = await _visitSvc.GetSummaryAsync(patientId, preRegisterId);
        return RaldezaStatus(result);
    }

    [HttpPut("changephysician")]
    [AuthorizePerm("patient", CrudType.Edit)]
    public async Task<ActionResult> ChangePhysician([FromBody] ChangePhysicianReq dto)
    {
        var result = await _visitSvc.ChangePhysicianAsync(dto);
        return RaldezaStatus(result);
    }

    /// <summary>
    /// Takes the same request body as ChangePhysician, so the route alone decides which service
    /// method runs.
    /// </summary>
    [HttpPut("changephysician/responsible")]
    [AuthorizePerm("patient", CrudType.Edit)]
    public async Task<ActionResult> ChangeResponsiblePhysician([FromBody] ChangePhysicianReq dto)
    {
        var result = await _visitSvc.ChangeResponsiblePhysicianAsync(dto);
        return RaldezaStatus(result);
    }

    [HttpPut("changenurse")]
    [AuthorizePerm("patient", CrudType.Edit)]
    public async Task<ActionResult> ChangeNurse([FromBody] ChangeNurseReq dto)
    {
        var result = await _visitSvc.ChangeNurseAsync(dto);
        return RaldezaStatus(result);
    }

    /// <summary>
    /// The route is named changebed, but the call goes to ChangeRoomBedAsync.
    /// </summary>
    [HttpPut("changebed")]
    [AuthorizePerm("patient", CrudType.Edit)]
    public async Task<ActionResult> ChangeBed([FromBody] ChangeBedReq dto)
    {
        var result = await _visitSvc.ChangeRoomBedAsync(dto);
        return RaldezaStatus(result);
    }
}

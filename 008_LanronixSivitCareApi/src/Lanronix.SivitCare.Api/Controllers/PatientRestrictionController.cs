/*
 * Serves patient restrictions and their detail rows over HTTP, with each action awaiting one
 * service call and handing the response to RaldezaStatus. Restriction actions use the
 * IPatientRestrictionSvc given to the constructor, while the detail actions under the "detail"
 * prefix take IPatientRestrictionDetailSvc as an action parameter from the container. Both groups
 * use the single permission key "restriction", so one set of View, Create, Edit and Delete rights
 * covers restrictions and their details alike.
 */
using System.Collections.Generic;
using System.Threading.Tasks;
using Lanronix.SivitCare.Api.Middleware.Permission.Attributes;
using Lanronix.SivitCare.Api.Middleware.Permission.Enums;
using Lanronix.SivitCare.Api.Model.Dto.Request;
using Lanronix.SivitCare.Api.Model.Dto.Response;
using Lanronix.SivitCare.Api.Services.Contracts;
using LanroNix.AspNetCore.Hbys.Controllers;
using LanroNix.Model.Dto;
using Microsoft.AspNetCore.Mvc;

namespace Lanronix.SivitCare.Api.Controllers;

public class PatientRestrictionController : HbysAuthorizedController
{
    /// <summary>
    /// Used only by the restriction-level actions; the detail actions never touch it.
    /// </summary>
    private readonly IPatientRestrictionSvc _patientRestrictionSvc;

    public PatientRestrictionController(IPatientRestrictionSvc patientRestrictionSvc)
    {
        _patientRestrictionSvc = patientRestrictionSvc;
    }

    /// <summary>
    /// Restrictions are listed by protocol number, not by a restriction id. "all/12" has two
    /// segments, so it cannot collide with the one-segment "{id:int}" route.
    /// </summary>
    [HttpGet("all/{protocolNo:int}")]
    [AuthorizePerm("restriction", CrudType.View)]
    public async Task<ActionResult<IEnumerable<PatientRestrictionRes>>> GetAll([FromRoute] int protocolNo)
    {
        var response = await _patientRestrictionSvc.GetAllAsync(protocolNo);
        return RaldezaStatus(response);
    }

    [HttpGet("{id:int}")]
    [AuthorizePerm("restriction", CrudType.View)]
    public async Task<ActionResult<PatientRestrictionRes>> Get([FromRoute] int id)
    {
        var response = await _patientRestrictionSvc.GetByIdAsync(id);
        return RaldezaStatus(response);
    }

    [HttpPost]
    [AuthorizePerm("restriction", CrudType.Create)]
    public async Task<ActionResult<PatientRestrictionRes>> Create([FromBody] PatientRestrictionReq req)
    {
        var response = await _patientRestrictionSvc.AddAsync(req);
        return RaldezaStatus(response);
    }

    [HttpPut("{id:int}")]
    [AuthorizePerm("restriction", CrudType.Edit)]
    public async Task<ActionResult<PatientRestrictionRes>> Edit([FromRoute] int id,
        [FromBody] PatientRestrictionReq req)
    {
        var response = await _patientRestrictionSvc.UpdateAsync(id, req);
        return RaldezaStatus(response);
    }

    /// <summary>
    /// The id is taken from the path, for example DELETE 42, and goes straight to RemoveAsync.
    /// </summary>
    [HttpDelete("{id:int}")]
    [AuthorizePerm("restriction", CrudType.Delete)]
    public async Task<ActionResult> Delete([FromRoute] int id)
    {
        var response = await _patientRestrictionSvc.RemoveAsync(id);
        return RaldezaStatus(response);
    }

    /// <summary>
    /// Keyed by protocol number like GetAll, but it returns a single PatientRestrictionRes instead
    /// of a list. Which row counts as latest is decided inside GetLatestAsync.
    /// </summary>
    [HttpGet("latest/{protocolNo:int}")]
    [AuthorizePerm("restriction", CrudType.View)]
    public async Task<ActionResult<PatientRestrictionRes>> GetLatest([FromRoute] int protocolNo)
    {
        var response = await _patientRestrictionSvc.GetLatestAsync(protocolNo);
        return RaldezaStatus(response);
    }

    /// <summary>
    /// [FromServices] resolves the detail service per request for this action only. Because of
    /// that, the constructor needs only the restriction service, and requests that never touch
    /// details never resolve the detail service.
    /// </summary>
    [HttpGet("detail/all/{parentId:int}")]
    [AuthorizePerm("restriction", CrudType.View)]
    public async Task<ActionResult<IEnumerable<PatientRestrictionDetailRes>>> GetAllDetail(
        [FromServices] IPatientRestrictionDetailSvc detailSvc, [FromRoute] int parentId)
    {
        // parentId is the restriction whose detail rows are listed; "detail/all/5" has three
        // segments, so it never matches "detail/{id:int}".
        var response = await detailSvc.GetAllAsync(parentId);
        return RaldezaStatus(response);
    }

    [HttpGet("detail/{id:int}")]
    [AuthorizePerm("restriction", CrudType.View)]
    public async Task<ActionResult<PatientRestrictionDetailRes>> GetDetail(
        [FromServices] IPatientRestrictionDetailSvc detailSvc, [FromRoute] int id)
    {
        var response = await detailSvc.GetByIdAsync(id);
        return RaldezaStatus(response);
    }

    /// <summary>
    /// Creating a detail row requires the same "restriction" Create permission as creating a
    /// restriction.
    /// </summary>
    [HttpPost("detail")]
    [AuthorizePerm("restriction", CrudType.Create)]
    public async Task<ActionResult<PatientRestrictionDetailRes>> CreateDetail(
        [FromServices] IPatientRestrictionDetailSvc detailSvc, [FromBody] PatientRestrictionDetailReq req)
    {
        var response = await detailSvc.AddAsync(req);
        return RaldezaStatus(response);
    }

    [HttpPut("detail/{id:int}")]
    [AuthorizePerm("restriction", CrudType.Edit)]
    public async Task<ActionResult<PatientRestrictionDetailRes>> EditDetail(
        [FromServices] IPatientRestrictionDetailSvc detailSvc,
        [FromRoute] int id, [FromBody] PatientRestrictionDetailReq req)
    {
        var response = await detailSvc.UpdateAsync(id, req);
        return RaldezaStatus(response);
    }

    /// <summary>
    /// Detail deletion also reads its id from the path, so DELETE detail/7 removes detail 7 and
    /// never reaches the restriction-level Delete.
    /// </summary>
    [HttpDelete("detail/{id:int}")]
    [AuthorizePerm("restriction", CrudType.Delete)]
    public async Task<ActionResult> DeleteDetail([FromServices] IPatientRestrictionDetailSvc detailSvc,
        [FromRoute] int id)
    {
        var response = await detailSvc.RemoveAsync(id);
        return RaldezaStatus(response);
    }
}

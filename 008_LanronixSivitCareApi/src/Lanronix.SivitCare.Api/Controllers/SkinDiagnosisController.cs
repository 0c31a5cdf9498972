/*
 * Serves create, read, update and delete for skin diagnosis records. Each action forwards to the
 * injected ISkinDiagnosisSvc and returns its result through the inherited RaldezaStatus. Every
 * action is async and carries an AuthorizePerm on the "skindiagnosis" resource whose CRUD kind
 * matches the HTTP verb.
 */
using LanroNix.AspNetCore.Hbys.Controllers;
using Lanronix.SivitCare.Api.Middleware.Permission.Attributes;
using Lanronix.SivitCare.Api.Middleware.Permission.Enums;
using Lanronix.SivitCare.Api.Model.Dto;
using Lanronix.SivitCare.Api.Model.Dto.Request;
using Lanronix.SivitCare.Api.Services.Contracts;
using Microsoft.AspNetCore.Mvc;

namespace Lanronix.SivitCare.Api.Controllers;

public class SkinDiagnosisController : HbysAuthorizedController
{
    private readonly ISkinDiagnosisSvc _skinDiagnosisSvc;

    public SkinDiagnosisController(ISkinDiagnosisSvc skinDiagnosisSvc) => _skinDiagnosisSvc = skinDiagnosisSvc;

    /// <summary>
    /// Gets all skin diagnosis entities by protocol no
    /// </summary>
    [HttpGet("all/{protocolNo:int}")]
    [AuthorizePerm("skindiagnosis", CrudType.View)]
    public async Task<ActionResult<IEnumerable<SkinDiagnosisDto>>> GetAll([FromRoute] int protocolNo)
    {
        // Lists only by protocolNo; this controller has no route for a preRegisterId or a type
        // filter.
        var response = await _skinDiagnosisSvc.GetAllAsync(protocolNo);
        return RaldezaStatus(response);
    }

    /// <summary>
    /// Get skin diagnosis entity by id
    /// </summary>
    [HttpGet("{id:int}")]
    [AuthorizePerm("skindiagnosis", CrudType.View)]
    public async Task<ActionResult<SkinDiagnosisDto>> Get([FromRoute] int id)
    {
        var response = await _skinDiagnosisSvc.GetByIdAsync(id);
        return RaldezaStatus(response);
    }

    /// <summary>
    /// Create skin diagnosis entity
    /// </summary>
    [HttpPost]
    [AuthorizePerm("skindiagnosis", CrudType.Create)]
    public async Task<ActionResult<SkinDiagnosisDto>> Create([FromBody] SkinDiagnosisReq dto)
    {
        var response = await _skinDiagnosisSvc.AddAsync(dto);
        return RaldezaStatus(response);
    }

    /// <summary>
    /// Edit skin diagnosis entity
    /// </summary>
    [HttpPut("{id:int}")]
    [AuthorizePerm("skindiagnosis", CrudType.Edit)]
    public async Task<ActionResult<SkinDiagnosisDto>> Edit([FromRoute] int id, [FromBody] SkinDiagnosisReq dto)
    {
        // The route id and the body go to the service as separate arguments, so the service
        // decides which record is changed.
        var response = await _skinDiagnosisSvc.UpdateAsync(id, dto);
        return RaldezaStatus(response);
    }

    /// <summary>
    /// Delete skin diagnosis entity by id
    /// </summary>
    [HttpDelete("{id:int}")]
    [AuthorizePerm("skindiagnosis", CrudType.Delete)]
    public async Task<ActionResult> Delete([FromRoute] int id)
    {
        // The untyped ActionResult carries only what RaldezaStatus builds from the service
        // response.
        var response = await _skinDiagnosisSvc.RemoveAsync(id);
        return RaldezaStatus(response);
    }
}

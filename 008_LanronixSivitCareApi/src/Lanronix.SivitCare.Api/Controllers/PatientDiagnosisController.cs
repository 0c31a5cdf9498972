/*
 * Handles a patient's diagnoses: listing, single lookup, adding, removing, marking one as main and
 * setting approval. Each action awaits one IPatientDiagnosisSvc call and returns its result
 * through RaldezaStatus. Routes are written inline on the HTTP verb attributes, and no action has
 * an AuthorizePerm check.
 */
using Lanronix.SivitCare.Api.Model.Dto.Request;
using Lanronix.SivitCare.Api.Model.Dto.Response;
using Lanronix.SivitCare.Api.Services.Contracts;
using LanroNix.AspNetCore.Hbys.Controllers;
using Microsoft.AspNetCore.Mvc;

namespace Lanronix.SivitCare.Api.Controllers;

public class PatientDiagnosisController : HbysAuthorizedController
{
    private readonly IPatientDiagnosisSvc _patientDiagnosisSvc;

    public PatientDiagnosisController(IPatientDiagnosisSvc patientDiagnosisSvc)
    {
        _patientDiagnosisSvc = patientDiagnosisSvc;
    }

    /// <summary>
    /// All three filters are query values, and any that is absent binds as 0 before reaching
    /// GetAllAsync.
    /// </summary>
    [HttpGet("all")]
    public async Task<ActionResult<IEnumerable<PatientDiagnosisRes>>> GetAll([FromQuery] int protocolNo, [FromQuery] int patientId, [FromQuery] int preRegisterId)
    {
        var r = await _patientDiagnosisSvc.GetAllAsync(protocolNo, patientId, preRegisterId);
        return RaldezaStatus(r);
    }

    [HttpGet("{id:int}")]
    public async Task<ActionResult<PatientDiagnosisRes>> Get([FromRoute] int id)
    {
        var r = await _patientDiagnosisSvc.GetByIdAsync(id);
        return RaldezaStatus(r);
    }


    [HttpPost]
    public async Task<ActionResult<PatientDiagnosisRes>> Create([FromBody] DiagnosisAddingReq dto)
    {
        var r = await _patientDiagnosisSvc.AddAsync(dto);
        return RaldezaStatus(r);
    }

    [HttpDelete("{id:int}")]
    public async Task<ActionResult> Delete([FromRoute] int id)
    {
        var r = await _patientDiagnosisSvc.RemoveAsync(id);
        return RaldezaStatus(r);
    }

    [HttpPut("main/{id:int}")]
    public async Task<ActionResult> UpdateDiagnosisMain([FromRoute] int id)
    {
        var r = await _patientDiagnosisSvc.UpdateDiagnosisMainAsync(id);
        return RaldezaStatus(r);
    }

    /// <summary>
    /// Both the id and the flag travel in the path. For example, approve/4/false asks the service
    /// to set approval to false for diagnosis 4.
    /// </summary>
    [HttpPut("approve/{id:int}/{approved:bool}")]
    public async Task<ActionResult> UpdateDiagnosisApprove([FromRoute] int id, [FromRoute] bool approved)
    {
        var r = await _patientDiagnosisSvc.UpdateDiagnosisApproveAsync(id, approved);
        return RaldezaStatus(r);
    }
}

/*
 * Exposes HTTP endpoints that pass patient-relative requests straight through to the injected
 * IPatientRelativeSvc. Each action binds its input from the route, query or body, awaits exactly
 * one service call, and hands the service response to RaldezaStatus from the base controller to
 * build the result. Every action carries AuthorizePerm with the key "patientrelative" and the
 * CrudType that matches its operation.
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

public class PatientRelativeController : HbysAuthorizedController
{
    private readonly IPatientRelativeSvc _patientRelativeSvc;

    public PatientRelativeController(IPatientRelativeSvc patientRelativeSvc)
    {
        _patientRelativeSvc = patientRelativeSvc;
    }


    /// <summary>
    /// The literal "all/" prefix keeps this two-segment route apart from the one-segment "{id:int}"
    /// route below. The int constraint means a non-numeric segment such as "all/abc" does not match
    /// here at all, rather than binding as 0.
    /// </summary>
    [HttpGet("all/{preRegisterId:int}")]
    [AuthorizePerm("patientrelative", CrudType.View)]
    public async Task<ActionResult<IEnumerable<PatientRelativeRes>>> GetAll([FromRoute] int preRegisterId)
    {
        var response = await _patientRelativeSvc.GetAllAsync(preRegisterId);
        return RaldezaStatus(response);
    }


    [HttpGet("{id:int}")]
    [AuthorizePerm("patientrelative", CrudType.View)]
    public async Task<ActionResult<PatientRelativeRes>> Get([FromRoute] int id)
    {
        var response = await _patientRelativeSvc.GetByIdAsync(id);
        return RaldezaStatus(response);
    }


    [HttpPost]
    [AuthorizePerm("patientrelative", CrudType.Create)]
    public async Task<ActionResult<PatientRelativeRes>> Create([FromBody] PatientRelativeReq dto)
    {
        var response = await _patientRelativeSvc.AddAsync(dto);
        return RaldezaStatus(response);
    }

    [HttpPut("{id:int}")]
    [AuthorizePerm("patientrelative", CrudType.Edit)]
    public async Task<ActionResult<PatientRelativeRes>> Edit([FromRoute] int id, [FromBody] PatientRelativeReq dto)
    {
        var response = await _patientRelativeSvc.UpdateAsync(id, dto);
        return RaldezaStatus(response);
    }


    /// <summary>
    /// This route has no template, so the id is read from the query string, as in DELETE ?id=5,
    /// rather than from the path as Get and Edit read it.
    /// </summary>
    [HttpDelete]
    [AuthorizePerm("patientrelative", CrudType.Delete)]
    public async Task<ActionResult> Delete([FromQuery] int id)
    {
        var response = await _patientRelativeSvc.RemoveAsync(id);
        return RaldezaStatus(response);
    }
}

/*
 * Handles patient service records: paged listing, single lookup, creation, a pre-creation check
 * and deletion, all under the "serviceprocessing" permission key. Most actions call the
 * IPatientServiceSvc given to the constructor and pass its response to RaldezaStatus. Check
 * instead uses IServiceSharedSvc, resolved for that action only, and it accepts the same request
 * type as Create.
 */
using System.Collections.Generic;
using System.Threading.Tasks;
using Lanronix.SivitCare.Api.Middleware.Permission.Attributes;
using Lanronix.SivitCare.Api.Middleware.Permission.Enums;
using Lanronix.SivitCare.Api.Model.Dto;
using Lanronix.SivitCare.Api.Model.Dto.Request;
using Lanronix.SivitCare.Api.Model.Dto.Response;
using Lanronix.SivitCare.Api.Services.Contracts;
using LanroNix.AspNetCore.Hbys.Controllers;
using LanroNix.Model.Dto;
using Microsoft.AspNetCore.Mvc;

namespace Lanronix.SivitCare.Api.Controllers;

public class PatientServiceController : HbysAuthorizedController
{
    private readonly IPatientServiceSvc _patientServiceSvc;

    public PatientServiceController(IPatientServiceSvc patientServiceSvc)
    {
        _patientServiceSvc = patientServiceSvc;
    }


    /// <summary>
    /// The filter object is bound from query-string values by property name, and the result is
    /// wrapped in PagedListDto rather than a plain list.
    /// </summary>
    [HttpGet("all")]
    [AuthorizePerm("serviceprocessing", CrudType.View)]
    public async Task<ActionResult<PagedListDto<PatientServiceRes>>> GetAll(
        [FromQuery] PatientServiceFilterReq filter)
    {
        var response = await _patientServiceSvc.GetAllAsync(filter);
        return RaldezaStatus(response);
    }

    [HttpGet("{id:int}")]
    [AuthorizePerm("serviceprocessing", CrudType.View)]
    public async Task<ActionResult<PatientServiceRes>> Get([FromRoute] int id)
    {
        var response = await _patientServiceSvc.GetByIdAsync(id);
        return RaldezaStatus(response);
    }


    /// <summary>
    /// The response carries a list of strings produced by AddAsync rather than the created record.
    /// </summary>
    [HttpPost]
    [AuthorizePerm("serviceprocessing", CrudType.Create)]
    public async Task<ActionResult<List<string>>> Create([FromBody] PatientServiceAddingReq dto)
    {
        var response = await _patientServiceSvc.AddAsync(dto);
        return RaldezaStatus(response);
    }

    /// <summary>
    /// Takes the same PatientServiceAddingReq as Create and requires the Create permission, but it
    /// calls CheckAsync on IServiceSharedSvc instead of adding anything. It declares no typed
    /// result body.
    /// </summary>
    [HttpPost("check")]
    [AuthorizePerm("serviceprocessing", CrudType.Create)]
    public async Task<ActionResult> Check([FromBody] PatientServiceAddingReq dto,
        [FromServices] IServiceSharedSvc sharedSvc)
    {
        var response = await sharedSvc.CheckAsync(dto);
        return RaldezaStatus(response);
    }

    /// <summary>
    /// The id is bound from the path and passed unchanged to RemoveAsync.
    /// </summary>
    [HttpDelete("{id:int}")]
    [AuthorizePerm("serviceprocessing", CrudType.Delete)]
    public async Task<ActionResult> Delete([FromRoute] int id)
    {
        var response = await _patientServiceSvc.RemoveAsync(id);
        return RaldezaStatus(response);
    }
}

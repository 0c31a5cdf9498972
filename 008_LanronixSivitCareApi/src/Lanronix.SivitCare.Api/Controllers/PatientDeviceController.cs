/*
 * Lists, adds and removes devices tied to a patient's pre-registration. Each action awaits one
 * IPatientDeviceSvc call and returns its result through RaldezaStatus, and none carries an
 * AuthorizePerm check.
 */
using Lanronix.SivitCare.Api.Model.Dto.Request;
using Lanronix.SivitCare.Api.Model.Dto.Response;
using Lanronix.SivitCare.Api.Services.Contracts;
using LanroNix.AspNetCore.Hbys.Controllers;
using Microsoft.AspNetCore.Mvc;

namespace Lanronix.SivitCare.Api.Controllers;


public class PatientDeviceController : HbysAuthorizedController
{
    private readonly IPatientDeviceSvc _patientDeviceSvc;

    public PatientDeviceController(IPatientDeviceSvc patientDeviceSvc)
    {
        _patientDeviceSvc = patientDeviceSvc;
    }

    /// <summary>
    /// onlyConnected comes from the query string and binds as false when absent. For example,
    /// all/12 asks the service for pre-registration 12 without the connected-only filter.
    /// </summary>
    [HttpGet]
    [Route("all/{preRegisterId:int}")]
    public async Task<ActionResult<IEnumerable<PatientDeviceRes>>> GetAll([FromRoute] int preRegisterId, [FromQuery] bool onlyConnected)
    {
        var r = await _patientDeviceSvc.GetAllAsync(preRegisterId, onlyConnected);
        return RaldezaStatus(r);
    }

    [HttpPost]
    public async Task<ActionResult<PatientDeviceRes>> Create([FromBody] PatientDeviceReq? dto)
    {
        var r = await _patientDeviceSvc.AddAsync(dto);
        return RaldezaStatus(r);
    }

    [HttpDelete]
    [Route("{id:int}")]
    public async Task<ActionResult> Delete([FromRoute] int id)
    {
        var r = await _patientDeviceSvc.RemoveAsync(id);
        return RaldezaStatus(r);
    }
}

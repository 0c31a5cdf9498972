/*
 * Handles patient rations and their meal entries by forwarding each call to the injected ration
 * service and returning the result through RaldezaStatus. The ration actions check the "ration"
 * permission key for each CrudType. The meal and lookup actions in the region below carry no
 * AuthorizePerm attribute.
 */
using System;
using System.Collections.Generic;
using System.Threading.Tasks;
using LanroNix.AspNetCore.Hbys.Attributes;
using LanroNix.AspNetCore.Hbys.Controllers;
using Lanronix.SivitCare.Api.Middleware.Permission.Attributes;
using Lanronix.SivitCare.Api.Middleware.Permission.Enums;
using Lanronix.SivitCare.Api.Model.Dto;
using Lanronix.SivitCare.Api.Model.Dto.Request;
using Lanronix.SivitCare.Api.Model.Dto.Response;
using Lanronix.SivitCare.Api.Services.Contracts;
using LanroNix.Model.Dto;
using Microsoft.AspNetCore.Mvc;

namespace Lanronix.SivitCare.Api.Controllers;

public class PatientRationController : HbysAuthorizedController
{
    private readonly IPatientRationSvc _patientRationSvc;

    public PatientRationController(IPatientRationSvc patientRationSvc)
    {
        this._patientRationSvc = patientRationSvc;
    }

    /// <summary>
    /// Uses POST so that the filter can arrive as a JSON body. It is the only action here that is
    /// also marked HbysDontCheckModulePermissions.
    /// </summary>
    [HttpPost("all")]
    [HbysDontCheckModulePermissions]
    [AuthorizePerm("ration", CrudType.View)]
    public async Task<ActionResult<IEnumerable<PatientRationRes>>> GetAll([FromBody] PatientRationFilterReq dto)
    {
        var res = await _patientRationSvc.GetAllAsync(dto);
        return RaldezaStatus(res);
    }
    [HttpGet("{id:int}")]
    [AuthorizePerm("ration", CrudType.View)]
    public async Task<ActionResult<PatientRationRes>> Get([FromRoute] int id)
    {
        var res = await _patientRationSvc.GetByIdAsync(id);
        return RaldezaStatus(res);
    }
    [HttpPost]
    [AuthorizePerm("ration", CrudType.Create)]
    public async Task<ActionResult<PatientRationRes>> Create([FromBody] PatientRationReq dto)
    {
        var res = await _patientRationSvc.AddAsync(dto);
        return RaldezaStatus(res);
    }

    /// <summary>
    /// The id comes from the route and the changes from the body, and UpdateAsync receives both.
    /// </summary>
    [HttpPut("{id:int}")]
    [AuthorizePerm("ration", CrudType.Edit)]
    public async Task<ActionResult<DoctorNoteDto>> Edit([FromRoute] int id, [FromBody] PatientRationReq dto)
    {
        var result = await _patientRationSvc.UpdateAsync(id, dto);
        return RaldezaStatus(result);
    }

    /// <summary>
    /// The record is identified by three query values. The query DateTime is parsed with the
    /// invariant culture, so a missing date binds as DateTime.MinValue and a missing id or type
    /// binds as 0.
    /// </summary>
    [HttpDelete]
    [AuthorizePerm("ration", CrudType.Delete)]
    public async Task<ActionResult> Delete([FromQuery] int id, [FromQuery] int type, [FromQuery] DateTime date)
    {
        var result = await _patientRationSvc.RemoveAsync(id, type, date);
        return RaldezaStatus(result);
    }

    #region METHODS ABOUT RATION MEAL

    /// <summary>
    /// Returns meal and package lookup lists as id/name pairs and takes no input.
    /// </summary>
    [HttpGet("meals")]
    public async Task<ActionResult<IEnumerable<IdNameDto>>> GetMeals()
    {
        var res = await _patientRationSvc.GetMealsAsync();
        return RaldezaStatus(res);
    }
    [HttpGet("packages")]
    public async Task<ActionResult<IEnumerable<IdNameDto>>> GetPackages()
    {
        var res = await _patientRationSvc.GetPackagesAsync();
        return RaldezaStatus(res);
    }

    /// <summary>
    /// Addresses the meals by the owning ration's id, not by a meal id.
    /// </summary>
    [HttpGet("rationmeal/{rationId:int}")]
    public async Task<ActionResult<IEnumerable<PatientRationMealRes>>> GetAllRationMeals([FromRoute] int rationId)
    {
        var res = await _patientRationSvc.GetAllRationMealsAsync(rationId);
        return RaldezaStatus(res);
    }

    /// <summary>
    /// Adds one meal entry from a JSON body, and the response declares no typed payload.
    /// </summary>
    [HttpPost("rationmeal")]
    public async Task<ActionResult> CreateMeal([FromBody] PatientRationMealReq dto)
    {
        var res = await _patientRationSvc.AddMealAsync(dto);
        return RaldezaStatus(res);
    }
    /// <summary>
    /// Deletes a single meal entry by its route id, separately from the query-based ration delete
    /// above.
    /// </summary>
    [HttpDelete("rationmeal/{id:int}")]
    public async Task<ActionResult> DeleteMeal([FromRoute] int id)
    {
        var result = await _patientRationSvc.RemoveMealAsync(id);
        return RaldezaStatus(result);
    }
    #endregion
}

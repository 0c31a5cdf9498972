/*
 * Exposes HTTP endpoints for death records. Each action passes its route or body values to the
 * injected IDeathSvc, awaits the result and returns it through the inherited RaldezaStatus. Every
 * action carries AuthorizePerm with the "death" key and the CrudType that matches its verb, so
 * viewing, creating, editing and deleting are tagged separately.
 */
using System.Threading.Tasks;
using LanroNix.AspNetCore.Controllers;
using LanroNix.AspNetCore.Hbys.Controllers;
using Microsoft.AspNetCore.Mvc;
using Lanronix.SivitCare.Api.Middleware.Permission.Attributes;
using Lanronix.SivitCare.Api.Middleware.Permission.Enums;
using Lanronix.SivitCare.Api.Model.Dto.Request;
using Lanronix.SivitCare.Api.Model.Dto.Response;
using Lanronix.SivitCare.Api.Services.Contracts;

namespace Lanronix.SivitCare.Api.Controllers;

public class DeathController : HbysAuthorizedController
{
    private readonly IDeathSvc _deathSvc;

    public DeathController(IDeathSvc deathSvc) => _deathSvc = deathSvc;

    /// <summary>
    /// The :int constraint means this route matches only integer segments. A path such as
    /// "patient/abc" is not matched here rather than binding a bad value.
    /// </summary>
    [HttpGet("patient/{patientId:int}")]
    [AuthorizePerm("death", CrudType.View)]
    public async Task<ActionResult<DeathRes>> GetByPatientId([FromRoute] int patientId)
        => RaldezaStatus(await _deathSvc.GetByPatientIdAsync(patientId));

    [HttpGet("{id:int}")]
    [AuthorizePerm("death", CrudType.View)]
    public async Task<ActionResult<DeathRes>> Get([FromRoute] int id)
        => RaldezaStatus(await _deathSvc.GetByIdAsync(id));

    [HttpPost]
    [AuthorizePerm("death", CrudType.Create)]
    public async Task<ActionResult<DeathRes>> Create([FromBody] DeathReq dto)
        => RaldezaStatus(await _deathSvc.AddAsync(dto));

    /// <summary>
    /// Edit passes the path id and the bound body to UpdateAsync as separate arguments, so the
    /// record to change is taken from the route.
    /// </summary>
    [HttpPut("{id:int}")]
    [AuthorizePerm("death", CrudType.Edit)]
    public async Task<ActionResult<DeathRes>> Edit([FromRoute] int id, [FromBody] DeathReq dto)
        => RaldezaStatus(await _deathSvc.UpdateAsync(id, dto));

    [HttpDelete("{id:int}")]
    [AuthorizePerm("death", CrudType.Delete)]
    public async Task<ActionResult> Delete([FromRoute] int id)
        => RaldezaStatus(await _deathSvc.RemoveAsync(id));
}

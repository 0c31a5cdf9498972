/*
 * Exposes HTTP endpoints for reading, creating, editing and deleting infectious disease records.
 * Each action awaits one call on the injected IInfectiousDiseaseSvc and hands its result to the
 * inherited RaldezaStatus to produce the action result. Lists are fetched per patient id, while
 * single records are addressed by their own id.
 */
using LanroNix.AspNetCore.Controllers;
using LanroNix.AspNetCore.Hbys.Controllers;
using Lanronix.SivitCare.Api.Model.Dto.Request;
using Lanronix.SivitCare.Api.Model.Dto.Response;
using Lanronix.SivitCare.Api.Services.Contracts;
using Microsoft.AspNetCore.Mvc;

namespace Lanronix.SivitCare.Api.Controllers;

public class InfectiousDiseaseController : HbysAuthorizedController
{
    private readonly IInfectiousDiseaseSvc _infectiousDiseaseSvc;

    public InfectiousDiseaseController(IInfectiousDiseaseSvc infectiousDiseaseSvc)
    {
        _infectiousDiseaseSvc = infectiousDiseaseSvc;
    }

    /// <summary>
    /// The int constraint keeps the literal "all" segment apart from the "{id:int}" route: "all/7"
    /// lists records for patient 7, "7" fetches record 7, and a non-numeric value matches neither
    /// action.
    /// </summary>
    [HttpGet("all/{patientId:int}")]
    public async Task<ActionResult<IEnumerable<InfectiousDiseaseRes>>> GetAll([FromRoute] int patientId)
    {
        var result = await _infectiousDiseaseSvc.GetAllAsync(patientId);
        return RaldezaStatus(result);
    }

    [HttpGet("{id:int}")]
    public async Task<ActionResult<InfectiousDiseaseRes>> Get([FromRoute] int id)
    {
        var result = await _infectiousDiseaseSvc.GetByIdAsync(id);
        return RaldezaStatus(result);
    }

    [HttpPost]
    public async Task<ActionResult<InfectiousDiseaseRes>> Create([FromBody] InfectiousDiseaseReq dto)
    {
        var result = await _infectiousDiseaseSvc.AddAsync(dto);
        return RaldezaStatus(result);
    }

    [HttpPut("{id:int}")]
    public async Task<ActionResult<InfectiousDiseaseRes>> Edit([FromRoute] int id, [FromBody] InfectiousDiseaseReq dto)
    {
        var result = await _infectiousDiseaseSvc.UpdateAsync(id, dto);
        return RaldezaStatus(result);
    }

    [HttpDelete("{id:int}")]
    public async Task<ActionResult> Delete([FromRoute] int id)
    {
        var result = await _infectiousDiseaseSvc.RemoveAsync(id);
        return RaldezaStatus(result);
    }
}

/*
 * Exposes create, read, update and delete for nurse evaluations. Each action is guarded by an
 * AuthorizePerm check on the "nurseevaluation" permission, with the CrudType matching the
 * operation: View for both reads, then Create, Edit and Delete. Every action makes one awaited
 * INurseEvaluationSvc call and turns the returned StatusDto into its ActionResult through
 * RaldezaStatus. The list endpoint is scoped by protocol number, so it returns only the
 * evaluations under one protocol rather than every record.
 */
#pragma warning disable CS8618
using System.Collections.Generic;
using System.Threading.Tasks;
using LanroNix.AspNetCore.Hbys.Controllers;
using LanroNix.Model.Dto;
using Lanronix.SivitCare.Api.Middleware.Permission.Attributes;
using Lanronix.SivitCare.Api.Middleware.Permission.Enums;
using Lanronix.SivitCare.Api.Model.Dto;
using Lanronix.SivitCare.Api.Model.Dto.Request;
using Lanronix.SivitCare.Api.Services.Contracts;
using Microsoft.AspNetCore.Mvc;

namespace Lanronix.SivitCare.Api.Controllers;

public class NurseEvaluationController : HbysAuthorizedController
{
    private readonly INurseEvaluationSvc _nurseEvaluationSvc;

    public NurseEvaluationController(INurseEvaluationSvc nurseEvaluationSvc)
    {
        _nurseEvaluationSvc = nurseEvaluationSvc;
    }

    /// <summary>
    /// The literal "all" segment keeps this route apart from "{id:int}" below. Without it, both GET
    /// actions would match a single integer segment and clash.
    /// </summary>
    [AuthorizePerm("nurseevaluation", CrudType.View)]
    [HttpGet("all/{protocolNo:int}")]
    public async Task<ActionResult<IEnumerable<NurseEvaluationDto>>> GetAll([FromRoute] int protocolNo)
    {
        StatusDto<IEnumerable<NurseEvaluationDto>> status = await _nurseEvaluationSvc.GetAllAsync(protocolNo);
        return RaldezaStatus(status);
    }

    [AuthorizePerm("nurseevaluation", CrudType.View)]
    [HttpGet("{id:int}")]
    public async Task<ActionResult<NurseEvaluationDto>> Get([FromRoute] int id)
    {
        StatusDto<NurseEvaluationDto> status = await _nurseEvaluationSvc.GetByIdAsync(id);
        return RaldezaStatus(status);
    }

    /// <summary>
    /// Requests arrive as NurseEvaluationReq while responses use NurseEvaluationDto, so the input
    /// and output shapes are separate types.
    /// </summary>
    [AuthorizePerm("nurseevaluation", CrudType.Create)]
    [HttpPost]
    public async Task<ActionResult<NurseEvaluationDto>> Create([FromBody] NurseEvaluationReq dto)
    {
        StatusDto<NurseEvaluationDto> status = await _nurseEvaluationSvc.AddAsync(dto);
        return RaldezaStatus(status);
    }

    [AuthorizePerm("nurseevaluation", CrudType.Edit)]
    [HttpPut("{id:int}")]
    public async Task<ActionResult<NurseEvaluationDto>> Edit([FromRoute] int id, [FromBody] NurseEvaluationReq dto)
    {
        StatusDto<NurseEvaluationDto> status = await _nurseEvaluationSvc.UpdateAsync(id, dto);
        return RaldezaStatus(status);
    }

    [AuthorizePerm("nurseevaluation", CrudType.Delete)]
    [HttpDelete("{id:int}")]
    public async Task<ActionResult> Delete([FromRoute] int id)
    {
        // Removal yields a StatusDto with no payload, hence the untyped ActionResult.
        StatusDto status = await _nurseEvaluationSvc.RemoveAsync(id);
        return RaldezaStatus(status);
    }
}

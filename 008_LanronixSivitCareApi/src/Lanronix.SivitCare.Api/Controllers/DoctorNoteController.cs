/*
 * Serves doctor notes tied to a pre-registration id. It lists notes, fetches one, returns the
 * clinical note text, and handles create, update and delete, all delegated to IDoctorNoteSvc and
 * returned through RaldezaStatus. Each action is tagged with AuthorizePerm on the "doctornote" key
 * and the CrudType for its verb.
 */
using System.Collections.Generic;
using System.Threading.Tasks;
using LanroNix.AspNetCore.Controllers;
using LanroNix.AspNetCore.Hbys.Controllers;
using Microsoft.AspNetCore.Mvc;
using Lanronix.SivitCare.Api.Middleware.Permission.Attributes;
using Lanronix.SivitCare.Api.Middleware.Permission.Enums;
using Lanronix.SivitCare.Api.Model.Dto;
using Lanronix.SivitCare.Api.Model.Dto.Request;
using Lanronix.SivitCare.Api.Services.Contracts;

namespace Lanronix.SivitCare.Api.Controllers;

public class DoctorNoteController : HbysAuthorizedController
{
    private readonly IDoctorNoteSvc _doctorNoteSvc;

    public DoctorNoteController(IDoctorNoteSvc doctorNoteSvc) => _doctorNoteSvc = doctorNoteSvc;

    /// <summary>
    /// The path value here is a pre-registration id, not a note id. So "all/{preRegisterId}" and
    /// "{id}" address different keys even though both are integers.
    /// </summary>
    [HttpGet("all/{preRegisterId:int}")]
    [AuthorizePerm("doctornote", CrudType.View)]
    public async Task<ActionResult<IEnumerable<DoctorNoteDto>>> GetAll([FromRoute] int preRegisterId)
        => RaldezaStatus(await _doctorNoteSvc.GetAllAsync(preRegisterId));

    [HttpGet("{id:int}")]
    [AuthorizePerm("doctornote", CrudType.View)]
    public async Task<ActionResult<DoctorNoteDto>> Get([FromRoute] int id)
        => RaldezaStatus(await _doctorNoteSvc.GetByIdAsync(id));

    /// <summary>
    /// This action only reads, so it shares the View permission with the list and single-note
    /// reads. Its response is a plain string rather than a DoctorNoteDto.
    /// </summary>
    [HttpGet("clinicalnote/{preRegisterId:int}")]
    [AuthorizePerm("doctornote", CrudType.View)]
    public async Task<ActionResult<string>> GetClinicalNote([FromRoute] int preRegisterId)
        => RaldezaStatus(await _doctorNoteSvc.ClinicalNoteAsync(preRegisterId));

    [HttpPost]
    [AuthorizePerm("doctornote", CrudType.Create)]
    public async Task<ActionResult<DoctorNoteDto>> Create([FromBody] DoctorNoteReq dto)
        => RaldezaStatus(await _doctorNoteSvc.AddAsync(dto));

    [HttpPut("{id:int}")]
    [AuthorizePerm("doctornote", CrudType.Edit)]
    public async Task<ActionResult<DoctorNoteDto>> Edit([FromRoute] int id, [FromBody] DoctorNoteReq dto)
        => RaldezaStatus(await _doctorNoteSvc.UpdateAsync(id, dto));

    [HttpDelete("{id:int}")]
    [AuthorizePerm("doctornote", CrudType.Delete)]
    public async Task<ActionResult> Delete([FromRoute] int id)
        => RaldezaStatus(await _doctorNoteSvc.RemoveAsync(id));
}

/*
 * Serves patient documents and their attachments over HTTP by passing each request straight to the
 * injected document service and returning the result through RaldezaStatus. Document lookups take
 * a patient id and a pre-register id. Writes arrive as form data, so files can travel with them.
 * Each action declares the "document" permission key with the CrudType that matches its verb.
 */
using System.Collections.Generic;
using System.Threading.Tasks;
using LanroNix.AspNetCore.Hbys.Controllers;
using Lanronix.SivitCare.Api.Middleware.Permission.Attributes;
using Lanronix.SivitCare.Api.Middleware.Permission.Enums;
using Lanronix.SivitCare.Api.Model.Dto.Request;
using Lanronix.SivitCare.Api.Model.Dto.Response;
using Lanronix.SivitCare.Api.Services.Contracts;
using LanroNix.Model.Dto;

using Microsoft.AspNetCore.Http;
using Microsoft.AspNetCore.Mvc;

namespace Lanronix.SivitCare.Api.Controllers;

public class PatientDocumentController : HbysAuthorizedController
{
    /// <summary>
    /// This service is the controller's only collaborator and its only field, so the controller
    /// keeps no state between requests.
    /// </summary>
    private readonly IPatientDocSvc _patientDocSvc;

    public PatientDocumentController(IPatientDocSvc patientDocSvc)
    {
        this._patientDocSvc = patientDocSvc;
    }
    /// <summary>
    /// Neither query id is required, so a missing one binds as 0 and is passed to GetAllAsync as 0.
    /// </summary>
    [HttpGet("all")]
    [AuthorizePerm("document", CrudType.View)]
    public async Task<ActionResult<IEnumerable<PatientDocRes<PatientDocAttachmentRes>>>> GetAll([FromQuery] int patientId, [FromQuery] int preRegisterId)
    {
        var res = await _patientDocSvc.GetAllAsync(patientId, preRegisterId);
        return RaldezaStatus(res);
    }

    /// <summary>
    /// Does the same lookup as GetAll, but the documents carry PatientDocAttachmentWithoutDocRes
    /// items instead of PatientDocAttachmentRes.
    /// </summary>
    [HttpGet("all/withoutdoc")]
    [AuthorizePerm("document", CrudType.View)]
    public async Task<ActionResult<IEnumerable<PatientDocRes<PatientDocAttachmentWithoutDocRes>>>> GetAllWithoutDoc([FromQuery] int patientId, [FromQuery] int preRegisterId)
    {
        var res = await _patientDocSvc.GetAllWithoutDocAsync(patientId, preRegisterId);
        return RaldezaStatus(res);
    }
    /// <summary>
    /// The :int constraint keeps non-numeric segments such as "all" from matching this route.
    /// </summary>
    [HttpGet("{id:int}")]
    [AuthorizePerm("document", CrudType.View)]
    public async Task<ActionResult<PatientDocRes<PatientDocAttachmentRes>>> Get([FromRoute] int id)
    {
        var res = await _patientDocSvc.GetByIdAsync(id);
        return RaldezaStatus(res);
    }
    /// <summary>
    /// Binds from form fields so that a multipart upload can carry the file. No RequestSizeLimit is
    /// set here, unlike on Edit, so the server's default body limit applies.
    /// </summary>
    [HttpPost]
    [AuthorizePerm("document", CrudType.Create)]
    public async Task<ActionResult<PatientDocRes<PatientDocAttachmentRes>>> Create([FromForm] PatientDocReq dto)
    {
        var res = await _patientDocSvc.AddAsync(dto);
        return RaldezaStatus(res);
    }

    /// <summary>
    /// Caps the body at 5,120,000 bytes (5000 × 1024), and a larger upload is rejected before
    /// EditAsync runs.
    /// </summary>
    [HttpPut("{id:int}")]
    [AuthorizePerm("document", CrudType.Edit)]
    [RequestSizeLimit(5120000)]
    public async Task<ActionResult<PatientDocRes<PatientDocAttachmentRes>>> Edit([FromRoute] int id, [FromForm] PatientDocEditReq res)
    {
        var result = await _patientDocSvc.EditAsync(id, res);
        return RaldezaStatus(result);
    }

    /// <summary>
    /// The id here belongs to the attachment, not to the owning document.
    /// </summary>
    [HttpGet("attachment/{id:int}")]
    [AuthorizePerm("document", CrudType.View)]
    public async Task<ActionResult<PatientDocAttachmentRes>> GetAttachment([FromRoute] int id)
    {
        var res = await _patientDocSvc.GetByAttachIdAsync(id);
        return RaldezaStatus(res);
    }
    [HttpPost("attachment")]
    [AuthorizePerm("document", CrudType.Create)]
    public async Task<ActionResult<PatientDocAttachmentRes>> CreateAttachment([FromForm] PatientDocAttachmentReq dto)
    {
        var res = await _patientDocSvc.AddAttachAsync(dto);
        return RaldezaStatus(res);
    }
    [HttpPut("attachment/{id:int}")]
    [AuthorizePerm("document", CrudType.Edit)]
    [RequestSizeLimit(5120000)]    
    public async Task<ActionResult<PatientDocAttachmentRes>> EditAttachment([FromRoute] int id, [FromForm] PatientDocAttachmentReq res)
    {
        var result = await _patientDocSvc.EditAttachAsync(id, res);
        return RaldezaStatus(result);
    }

    /// <summary>
    /// The only delete in this controller, and it removes an attachment by its id.
    /// </summary>
    [HttpDelete("attachment/{id:int}")]
    [AuthorizePerm("document", CrudType.Delete)]
    public async Task<ActionResult> Delete([FromRoute] int id)
    {
        var result = await _patientDocSvc.RemoveAsync(id);
        return RaldezaStatus(result);
    }
}

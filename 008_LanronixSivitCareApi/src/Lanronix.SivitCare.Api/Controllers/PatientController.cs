/*
 * Exposes patient HTTP endpoints for listing, search, lookup by id or visit, photo read and write,
 * allergies, transfer, discharge steps and admission. Each action awaits one IPatientSvc call and
 * passes the result to RaldezaStatus from HbysAuthorizedController to build the response. The
 * injected service is the only state. Permissions are declared per action with AuthorizePerm,
 * which names a resource and a CrudType, and several actions carry none. GetPhoto is the only
 * action that inspects the result itself, so that it can return raw bytes on success.
 */
using System.Diagnostics.CodeAnalysis;
using Lanronix.SivitCare.Api.Middleware.Permission.Attributes;
using Lanronix.SivitCare.Api.Middleware.Permission.Enums;
using Lanronix.SivitCare.Api.Model.Dto.Request;
using Lanronix.SivitCare.Api.Model.Dto.Response;
using Lanronix.SivitCare.Api.Services.Contracts;
using LanroNix.AspNetCore.Hbys.Controllers;
using Microsoft.AspNetCore.Mvc;
using Microsoft.Net.Http.Headers;

namespace Lanronix.SivitCare.Api.Controllers;

public class PatientController : HbysAuthorizedController
{
    /// <summary>
    /// This is the only dependency, set once by the constructor. Every action delegates its work to
    /// it.
    /// </summary>
    private readonly IPatientSvc _patientSvc;

    public PatientController(IPatientSvc patientSvc)
    {
        _patientSvc = patientSvc;
    }

    /// <summary>
    /// The int and bool route constraints mean all/7/true binds departmentId 7 and accepted true. A
    /// path like all/x/true matches no route and gets 404 rather than a binding error.
    /// </summary>
    [HttpGet]
    [AuthorizePerm("patient", CrudType.View)]
    [Route("all/{departmentId:int}/{accepted:bool}")]
    public async Task<ActionResult<List<PatientRes>>> GetPatientAll([FromRoute] int departmentId, [FromRoute] bool accepted)
    {
        var r = await _patientSvc.GetPatientAsync(departmentId, accepted);
        return RaldezaStatus(r);
    }

    [HttpGet]
    [AuthorizePerm("discharge", CrudType.View)]
    [Route("discharge")]
    public async Task<ActionResult<IEnumerable<PatientRes>>> GetPatientDischarge(
        [NotNull] [FromQuery] PatientDischargeFilterReq? dto)
    {
        var r = await _patientSvc.GetPatientDischargeAsync(dto);
        return RaldezaStatus(r);
    }

    [HttpGet]
    [AuthorizePerm("patient", CrudType.View)]
    [Route("search")]
    public async Task<ActionResult<IEnumerable<PatientRes>>> GetSearch([FromQuery] string? key)
    {
        var r = await _patientSvc.GetSearchAsync(key);
        return RaldezaStatus(r);
    }

    [HttpGet]
    [AuthorizePerm("patient", CrudType.View)]
    [Route("{id:int}")]
    public async Task<ActionResult<PatientRes>> Get([FromRoute] int id)
    {
        var r = await _patientSvc.GetByIdAsync(id);
        return RaldezaStatus(r);
    }


    /// <summary>
    /// The route template is empty and visitId comes from the query string. An absent visitId binds
    /// as 0 and is passed on unchanged. There is no AuthorizePerm check here.
    /// </summary>
    [HttpGet]
    [Route("")]
    public async Task<ActionResult<PatientRes>> GetByVisitId([FromQuery] int visitId)
    {
        var r = await _patientSvc.GetByVisitIdAsync(visitId);
        return RaldezaStatus(r);
    }


    /// <summary>
    /// Client-only caching with Duration 3600 sends a private max-age of one hour, so a browser may
    /// reuse the image for that long, even after SetPhoto replaces it.
    /// </summary>
    [HttpGet]
    [Route("photo/{id:int}")]
    [ResponseCache(Location = ResponseCacheLocation.Client, Duration = 3600)]
    public async Task<ActionResult> GetPhoto([FromRoute] int id)
    {
        var r = await _patientSvc.GetPhotoAsync(id);
        // Only a 200 result becomes a PNG file response built from the byte payload. Any other
        // code, including other 2xx codes, goes through RaldezaStatus.
        return r.Code == StatusCodes.Status200OK
            ? new FileContentResult(r.Result!, new MediaTypeHeaderValue("image/png"))
            : RaldezaStatus(r);
    }

    /// <summary>
    /// With the JSON input formatter, a byte[] body is read from a base64 string. A null image is
    /// forwarded to the service as is.
    /// </summary>
    [HttpPost]
    [Route("photo/{id:int}")]
    public async Task<ActionResult> SetPhoto([FromRoute] int id, [FromBody] byte[]? image)
    {
        var r = await _patientSvc.SetPhotoAsync(id, image);
        return RaldezaStatus(r);
    }


    [HttpGet]
    [Route("allergies/{patientId:int}")]
    public async Task<ActionResult<IEnumerable<AllergiesRes>>> GetAllergies([FromRoute] int patientId)
    {
        var r = await _patientSvc.GetAllergiesAsync(patientId);
        return RaldezaStatus(r);
    }

    [HttpGet]
    [Route("lisfileid/{patientId:int}")]
    public async Task<ActionResult<LisFileIdRes>> GetLisFileId([FromRoute] int patientId)
    {
        var r = await _patientSvc.GetLisFileId(patientId);
        return RaldezaStatus(r);
    }


    /// <summary>
    /// The attribute is Obsolete with error set to true, so any direct C# call to this method fails
    /// to compile. Its message points to PatientDeviceController.
    /// </summary>
    [HttpGet]
    [Obsolete("Use PatientDeviceController", true)]
    [Route("devices/{visitId:int}")]
    public async Task<ActionResult<IEnumerable<DeviceRes>>> GetDevices([FromRoute] int visitId)
    {
        var r = await _patientSvc.GetDevicesAsync(visitId);
        return RaldezaStatus(r);
    }


    [HttpPost]
    [AuthorizePerm("transfer", CrudType.Create)]
    [Route("transfer")]
    public async Task<ActionResult> Transfer(
        [FromBody] PatientTransferReq? req)
    {
        var r = await _patientSvc.TransferAsync(req);
        return RaldezaStatus(r);
    }

    [HttpDelete]
    [AuthorizePerm("discardtransfer", CrudType.Delete)]
    [Route("transfer/{preRegisterId:int}")]
    public async Task<ActionResult> DiscardTransfer(
        [FromRoute] int preRegisterId)
    {
        var r = await _patientSvc.DiscardTransferAsync(preRegisterId);
        return RaldezaStatus(r);
    }


    [HttpPost]
    [AuthorizePerm("discharge", CrudType.Create)]
    [Route("discharge")]
    public async Task<ActionResult<Dictionary<string, string>>> Discharge(
        [FromBody] PatientDischargeReq? req)
    {
        var r = await _patientSvc.DischargeAsync(req);
        return RaldezaStatus(r);
    }


    [HttpPost]
    [AuthorizePerm("discharge", CrudType.Create)]
    [Route("discharge/preparation")]
    public async Task<ActionResult<Dictionary<string, string>>> DischargePreparation(
       [FromBody] PatientDischargePreparationReq? req)
    {
        var r = await _patientSvc.DischargePreparationAsync(req);
        return RaldezaStatus(r);
    }

    /// <summary>
    /// This action shares the name Discharge with the one above. Its distinct route and request
    /// type keep the two apart, and both need the discharge Create permission.
    /// </summary>
    [HttpPost]
    [AuthorizePerm("discharge", CrudType.Create)]
    [Route("makeSureDischarge")]
    public async Task<ActionResult<Dictionary<string, string>>> Discharge(
        [FromBody] PatientMakeSureDischargeReq? req)
    {
        var r = await _patientSvc.PatientMakeSureDischarge(req);
        return RaldezaStatus(r);
    }



    /// <summary>
    /// This action is guarded by the discharge Create permission, while DischargeCancel below
    /// requires Delete. The literal segment preparation cannot satisfy the int constraint of
    /// discharge/{preRegisterId:int}, so the two DELETE routes never collide.
    /// </summary>
    [HttpDelete]
    [AuthorizePerm("discharge", CrudType.Create)]
    [Route("discharge/preparation/{preRegisterId:int}")]
    public async Task<ActionResult> DischargeControl(
        [FromRoute] int preRegisterId)
    {
        var r = await _patientSvc.DischargePreprationCancelAsync(preRegisterId);
        return RaldezaStatus(r);
    }

    [HttpDelete]
    [AuthorizePerm("discharge", CrudType.Delete)]
    [Route("discharge/{preRegisterId:int}")]
    public async Task<ActionResult> DischargeCancel(
        [FromRoute] int preRegisterId)
    {
        var r = await _patientSvc.DischargeCancelAsync(preRegisterId);
        return RaldezaStatus(r);
    }


    [HttpPost]
    [Route("hse")]
    public async Task<ActionResult<int>> Hse([FromBody] HseReq? req)
    {
        var r = await _patientSvc.HseAsync(req);
        return RaldezaStatus(r);
    }

    [HttpPost]
    [AuthorizePerm("admission", CrudType.Create)]
    [Route("admission")]
    public async Task<ActionResult<bool>> Admission([FromBody] PatientAdmissionReq? req)
    {
        var r = await _patientSvc.AdmissionAsync(req);
        return RaldezaStatus(r);
    }
}

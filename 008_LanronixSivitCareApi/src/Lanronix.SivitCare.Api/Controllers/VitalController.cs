/*
 * Exposes HTTP endpoints for vital records, vital parameters and their details, vital sheets,
 * latest values and delta checks. Each action hands its route, query or body values to the
 * injected IVitalSvc and awaits it. Most actions then pass the service result to the inherited
 * RaldezaStatus to build the response. Writes to vital records need AuthorizeAdmin, while
 * parameter and sheet actions use AuthorizePerm with a resource key and a CrudType.
 */
using LanroNix.AspNetCore.Controllers;
using LanroNix.AspNetCore.Hbys.Controllers;
using Lanronix.SivitCare.Api.Services.Contracts;
using Lanronix.SivitCare.Api.Model.Dto.Request;
using Lanronix.SivitCare.Api.Model.Dto.Response;
using Microsoft.AspNetCore.Mvc;
using Lanronix.SivitCare.Api.Middleware.Permission.Attributes;
using Lanronix.SivitCare.Api.Middleware.Permission.Enums;
using LanroNix.Model;
using Lanronix.SivitCare.Ef.Entities.Enums;
using Lanronix.SivitCare.Api.Model.Dto;
using Lanronix.SivitCare.Api.Model.Enums;

namespace Lanronix.SivitCare.Api.Controllers;

/// <summary>
/// Actions with neither AuthorizeAdmin nor AuthorizePerm, such as the plain reads, latest-value and
/// delta-check actions, add no permission check of their own beyond what the base class applies.
/// </summary>
public class VitalController : HbysAuthorizedController 
{
    private readonly IVitalSvc _vitalSvc;

    public VitalController(IVitalSvc vitalSvc)
    {
        _vitalSvc = vitalSvc;
    }

    /// <summary>
    /// The int constraint means a non-numeric id segment does not match this route, so it never
    /// reaches the service.
    /// </summary>
    [HttpGet("{id:int}")]
    public async Task<ActionResult<VitalRes>> Get([FromRoute] int id)
    {
        var result = await _vitalSvc.GetByIdAsync(id);
        return RaldezaStatus(result);
    }

    [HttpGet("all")]
    public async Task<ActionResult<IEnumerable<VitalRes>>> GetAll()
    {
        var result = await _vitalSvc.GetAllAsync();
        return RaldezaStatus(result);
    }

    /// <summary>
    /// Shares the "all" prefix with the parameterless GetAll; the extra segment is bound to
    /// VitalType and passed to the GetAllAsync overload that takes a type.
    /// </summary>
    [HttpGet("all/{typ}")]
    public async Task<ActionResult<IEnumerable<VitalRes>>> GetAll(VitalType typ)
    {
        var result = await _vitalSvc.GetAllAsync(typ);
        return RaldezaStatus(result);
    }

    /// <summary>
    ///     Create vital type
    /// </summary>
    [HttpPost]
    [AuthorizeAdmin]
    public async Task<ActionResult<VitalRes>> Create([FromBody] VitalReq dto)
    {
        // The body is passed unchanged to the service, and whatever it returns goes through
        // RaldezaStatus.
        var result = await _vitalSvc.AddAsync(dto);
        return RaldezaStatus(result);
    }

    /// <summary>
    ///     Edit vital type
    /// </summary>
    [HttpPut("{id:int}")]
    [AuthorizeAdmin]
    public async Task<ActionResult<VitalRes>> Edit([FromRoute] int id, [FromBody] VitalReq dto)
    {
        // The route id is passed to UpdateAsync separately from the body.
        var result = await _vitalSvc.UpdateAsync(id, dto);
        return RaldezaStatus(result);
    }

    /// <summary>
    ///     Remove vital type
    /// </summary>
    [HttpDelete("{id:int}")]
    [AuthorizeAdmin]
    public async Task<ActionResult> Delete([FromRoute] int id)
    {
        // Returns an untyped ActionResult, so the response depends only on what RaldezaStatus
        // makes of the service result.
        var result = await _vitalSvc.RemoveAsync(id);
        return RaldezaStatus(result);
    }
    

    #region VitalParameter

    /// <summary>
    ///     Get vital parameters
    /// </summary>
    [HttpPost("parameter")]
    [AuthorizePerm("vital", CrudType.View)]
    public async Task<ActionResult<List<VitalParametersRes>>> GetVitalParameter(
        [FromBody] VitalParameterReq data)
    {
        // This read is a POST whose filter comes from the body: vital type, protocol number and
        // the Date to Date2 range are forwarded in that order.
        var result = await _vitalSvc.GetVitalParameterAsync(data.VitalType, data.ProtocolNo, data.Date, data.Date2);
        return RaldezaStatus(result);
    }

    /// <summary>
    ///     Get favorite vital parameters.
    /// </summary>
    [HttpPost("favoriteparameter")]
    [AuthorizePerm("vital", CrudType.View)]
    public async Task<ActionResult<List<VitalParametersRes>>> GetVitalFavoriteParameter(
        [FromBody] VitalParameterFavoriteReq data)
    {
        // Same protocol and Date to Date2 filter as GetVitalParameter, but with no vital type
        // argument.
        var result = await _vitalSvc.GetVitalParameterFavoriteAsync(data.ProtocolNo, data.Date, data.Date2);
        return RaldezaStatus(result);
    }

    #endregion

    #region VitalSheet

    /// <summary>
    ///     Get vitals for vital sheet
    /// </summary>
    [HttpPost("sheet")]
    [AuthorizePerm("sheet", CrudType.View)]
    public async Task<ActionResult<IEnumerable<VitalSheetDto>>> GetSheet([FromBody] VitalSheetReq data)
    {
        // Only ProtocolNo and Date are read from VitalSheetReq here; its VitalType is not used by
        // this action.
        var result = await _vitalSvc.GetSheetAsync(data.ProtocolNo, data.Date);
        return RaldezaStatus(result);
    }

    [HttpPost("sheetbyvitaltype")]
    [AuthorizePerm("sheet", CrudType.View)]
    public async Task<ActionResult<IEnumerable<VitalSheetDto>>> GetSheetByVitalType([FromBody] VitalSheetReq data)
    {
        // VitalType must be present in the body: the null-forgiving ! only silences the compiler
        // warning, so a missing value fails when Value is read instead of reaching the service.
        var result = await _vitalSvc.GetSheetByVitalTypeAsync(data.VitalType!.Value, data.ProtocolNo,
            data.Date);
        return RaldezaStatus(result);
    }

    #endregion


    /// <summary>
    ///     Get last finding and measurement values.
    /// </summary>
    [HttpPost("vitalsummary")]
    public async Task<ActionResult<VitalInfoRes>> GetVitalSummary([FromBody] VitalSummaryReq dto)
    {
        var result = await _vitalSvc.GetVitalSummaryOverviewAsync(dto.ProtocolNo, dto.Date);
        return RaldezaStatus(result);
    }
    
    #region VitalParameterDetail

    /// <summary>
    ///  Get lastest value for vital parameter
    /// </summary>/
    [HttpGet("latest/{preRegisterId:int}/{typ}")]
    public async Task<ActionResult<string>> GetLastVitalValue([FromRoute] int preRegisterId, [FromRoute] VitalDefType typ)
    {
        // The nullable string is returned directly through the implicit conversion to
        // ActionResult<string>, not through RaldezaStatus, so a null result becomes a null value
        // in the response.
        string? result = await _vitalSvc.GetLastVitalValueAsync(preRegisterId, typ); 
        return result;
    }

    /// <summary>
    ///  Get lastest values for vital types
    /// </summary>/
    [HttpPost("latest")]
    public async Task<ActionResult<IEnumerable<LatestValueDto<VitalDefType>>>> GetLastVitalsValue([FromBody] VitalLastReq req)
    {
        // Batch form of GetLastVitalValue: one pre-registration id with several VitalDefType
        // values taken from the body.
        var result =
            await _vitalSvc.GetLastVitalsValueAsync(req.PreRegisterId, req.VitalTypes);
        return RaldezaStatus(result);
    }

    /// <summary>
    /// Delta control of the value
    /// </summary>
    [HttpGet("dc")]
    public async Task<ActionResult> DeltaCheck([FromQuery] int preRegisterId, [FromQuery] DeltaCheckType typ, [FromQuery] double value)
    {

        // All three inputs come from the query string; the service takes them in the order type,
        // pre-registration id, value, which differs from the action's parameter order.
        var result = await _vitalSvc.DeltaCheckAsync(typ, preRegisterId, value);
        return RaldezaStatus(result);
    }

    [HttpGet("types")]
    public async Task<List<string>> GetVitalTypes()
    {
        // Returns the raw List<string> with no RaldezaStatus step, so the framework serialises
        // whatever list the service gives.
        var result=await _vitalSvc.GetVitalTypes();
        return result;

    }





    #endregion


    /// <summary>
    ///     Get vital parameter detail
    /// </summary>
    [HttpPost("parameterdetail")]
    [AuthorizePerm("vital", CrudType.View)]
    public async Task<ActionResult<List<CreateVitalParametersDetailRes>>> GetVitalParameterDetail(
        [FromBody] VitalParametersDetailReq data)
    {
        // ParameterId, together with the protocol number and Date to Date2 range used by the
        // parameter reads, is forwarded to select the details.
        var result = await _vitalSvc.GetVitalParameterDetailAsync(data.ParameterId, data.ProtocolNo, data.Date,
            data.Date2);
        return RaldezaStatus(result);
    }

    /// <summary>
    ///     Get vital parameter detail by id
    /// </summary>
    [HttpGet("parameterdetail/{id:int}")]
    [AuthorizePerm("vital", CrudType.View)]
    public async Task<ActionResult<List<CreateVitalParametersDetailRes>>> GetVitalParameterDetailById(
        [FromRoute] int id)
    {
        var result = await _vitalSvc.GetVitalParameterDetailByIdAsync(id);
        return RaldezaStatus(result);
    }

    /// <summary>
    ///     Create VitalParameterDetail
    /// </summary>
    [HttpPost("detail")]
    [AuthorizePerm("vital", CrudType.Create)]
    public async Task<ActionResult<CreateVitalParametersDetailRes>> AddParameterDetail(
        [FromBody] CreateVitalParametersDetailReq dto)
    {
        // Detail writes check the matching CrudType, Create, Edit or Delete, on the "vital"
        // resource, while detail reads check View.
        var result = await _vitalSvc.AddParameterDetailAsync(dto);
        return RaldezaStatus(result);
    }

    /// <summary>
    ///     Edit VitalParameterDetail
    /// </summary>
    [HttpPut("detail/{id:int}")]
    [AuthorizePerm("vital", CrudType.Edit)]
    public async Task<ActionResult<CreateVitalParametersDetailRes>> UpdateParameterDetail([FromRoute] int id,
        [FromBody] CreateVitalParametersDetailRes dto)
    {
        // The body is bound as CreateVitalParametersDetailRes and passed with the route id to
        // UpdateParameterDetailAsync.
        var result = await _vitalSvc.UpdateParameterDetailAsync(id, dto);
        return RaldezaStatus(result);
    }

    /// <summary>
    ///     Remove VitalParameterDetail
    /// </summary>
    [HttpDelete("detail/{id:int}")]
    [AuthorizePerm("vital", CrudType.Delete)]
    public async Task<ActionResult> RemoveParameterDetail([FromRoute] int id)
    {
        var result = await _vitalSvc.RemoveParameterDetailAsync(id);
        return RaldezaStatus(result);
    }

  
}

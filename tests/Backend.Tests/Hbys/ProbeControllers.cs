// Controllers of the test hosts: a module's controllers derive from HbysAuthorizedController (RaldezaControllerBase)
// and answer through RaldezaStatus, as in 005 and 008.
using System.Globalization;
using System.Net;
using Asp.Versioning;
using LanroNix.AspNetCore.Hbys.Attributes;
using LanroNix.AspNetCore.Hbys.Controllers;
using LanroNix.AspNetCore.Hbys.Services.Contracts;
using LanroNix.Model.Dto;
using Microsoft.AspNetCore.Authorization;
using Microsoft.AspNetCore.Mvc;
using Microsoft.Extensions.DependencyInjection;

namespace Backend.Tests.Hbys;

/// <summary>
/// Body of a single string result; the tests read it with ReadFromJsonAsync&lt;ProbeResult&gt;.
/// </summary>
public class ProbeResult
{
    public string Value { get; set; }
}

/// <summary>RaldezaStatus, routing, versioning and culture (no authorization needed).</summary>
[AllowAnonymous]
public class StatusProbeController : HbysAuthorizedController
{
    /// <summary>
    /// The int from the route becomes the HTTP status set on the StatusDto, and the msg and detail
    /// texts are built from it. Without the value query string, Result stays null, so any code can
    /// be tried both with a result and without one.
    /// </summary>
    [HttpGet("{code:int}")]
    public ActionResult<ProbeResult> Generic(int code, string value)
    {
        var status = new StatusDto<ProbeResult> { Result = value == null ? null : new ProbeResult { Value = value } };
        status.Set((HttpStatusCode)code, "msg " + code);
        status.Detail = "detail " + code;
        return RaldezaStatus(status);
    }

    /// <summary>
    /// IsSuccess is false and Detail is set, but no status code is set, so the answer is whatever
    /// RaldezaStatus makes of such a failure.
    /// </summary>
    [HttpGet("refused")]
    public ActionResult<ProbeResult> Refused() =>
        RaldezaStatus(new StatusDto<ProbeResult> { IsSuccess = false, Msg = "refused", Detail = "NOT_ACTIVE" });

    [HttpGet("plain/{code:int}")]
    public ActionResult<StatusDto> Plain(int code)
    {
        // A StatusDto with no result. Set returns the dto, so the call passes it straight to
        // RaldezaStatus.
        return RaldezaStatus(new StatusDto().Set((HttpStatusCode)code, "msg " + code));
    }

    /// <summary>
    /// Reports the culture the request ran under; the tests expect it from the RaldezaCultureInfo
    /// header, or tr-TR without the header.
    /// </summary>
    [HttpGet("culture")]
    public ActionResult<ProbeResult> Culture() =>
        RaldezaStatus(new StatusDto<ProbeResult> { Result = new ProbeResult { Value = CultureInfo.CurrentCulture.Name } });
}

/// <summary>Two versions of one route, as 008's FallRiskScaleController declares them.</summary>
[AllowAnonymous]
public class VersionProbeController : HbysAuthorizedController
{
    /// <summary>
    /// Both actions share the route same and differ only in ApiVersion, so the requested version
    /// decides between v1 and v2.
    /// </summary>
    [ApiVersion("1.0")]
    [HttpGet("same")]
    public ActionResult<ProbeResult> Get() => RaldezaStatus(new StatusDto<ProbeResult> { Result = new ProbeResult { Value = "v1" } });

    [ApiVersion("2.0")]
    [HttpGet("same")]
    public ActionResult<ProbeResult> Get2() => RaldezaStatus(new StatusDto<ProbeResult> { Result = new ProbeResult { Value = "v2" } });
}

/// <summary>What a module reads for the signed-in user (token claims, 001 services).</summary>
public class HbysProbeController : HbysAuthorizedController
{
    /// <summary>
    /// Copies the current user's data into a dictionary, which the tests compare with the rows they
    /// inserted.
    /// </summary>
    [HttpGet("whoami")]
    public ActionResult<Dictionary<string, object>> WhoAmI() => RaldezaStatus(new StatusDto<Dictionary<string, object>>
    {
        Result = new()
        {
            ["userId"] = CurrentUser.UserId,
            ["institutionId"] = CurrentUser.InstutionId,
            ["username"] = CurrentUser.Username,
            ["fullName"] = CurrentUser.FullName,
            ["surname"] = CurrentUser.Surname,
            ["activeDepartmentName"] = CurrentUser.ActiveDepartmentName
        }
    });

    /// <summary>
    /// IConstantsSvc is resolved from the request's services on each call and gets only the name
    /// from the route.
    /// </summary>
    [HttpGet("constant/{name}")]
    public async Task<ActionResult<ProbeResult>> Constant(string name) => RaldezaStatus(new StatusDto<ProbeResult>
    {
        Result = new ProbeResult { Value = await HttpContext.RequestServices.GetRequiredService<IConstantsSvc>().GetAsStringAsync(name) }
    });

    [HttpGet("programconstant/{name}")]
    public async Task<ActionResult<ProbeResult>> ProgramConstant(string name) => RaldezaStatus(new StatusDto<ProbeResult>
    {
        Result = new ProbeResult { Value = await HttpContext.RequestServices.GetRequiredService<IProgramConstantsSvc>().GetAsStringAsync(name) }
    });

    [HttpPost("mail")]
    public async Task<ActionResult<StatusDto>> Mail(MailRequest request)
    {
        // Subject, body and recipient come from the JSON body; on success the answer is an empty
        // StatusDto.
        await HttpContext.RequestServices.GetRequiredService<IEmailSvc>().SendAsync(request.Subject, request.Body, request.To);
        return RaldezaStatus(new StatusDto());
    }

    /// <summary>
    /// HbysDontCheckModulePermissions lets this action answer 200 on a host whose module the
    /// gateway refuses, where whoami gets 401.
    /// </summary>
    [HttpGet("open")]
    [HbysDontCheckModulePermissions]
    public ActionResult<ProbeResult> Open() => RaldezaStatus(new StatusDto<ProbeResult> { Result = new ProbeResult { Value = "open" } });
}

/// <summary>
/// JSON body of the mail probe, posted by EmailSvc_SendsThroughTheSmtpServerOfTheInstitution.
/// </summary>
public class MailRequest
{
    public string Subject { get; set; }
    public string Body { get; set; }
    public string To { get; set; }
}

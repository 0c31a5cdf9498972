// Part of the LanroNix.AspNetCore framework package (not served): written from its callers.
using LanroNix.Model.Dto;
using Microsoft.AspNetCore.Http;
using Microsoft.AspNetCore.Mvc;

namespace LanroNix.AspNetCore.Controllers;

/// <summary>
/// Base of the API controllers: an API controller (model validation answers, body binding of complex parameters)
/// routed at <c>api/v{version:apiVersion}/[controller]</c>; a controller or action may still name its own route.
/// </summary>
[ApiController]
[Route("api/v{version:apiVersion}/[controller]")]
public abstract class RaldezaControllerBase : ControllerBase
{
    /// <summary>
    /// The answer for a service status: its Code is the HTTP status. A success (2xx) carries the status itself
    /// (204: no body); any other code is a problem details body with the Msg as title and the Detail as detail.
    /// </summary>
    protected ActionResult RaldezaStatus(StatusDto status)
    {
        if (!IsSuccessCode(status.Code))
            return ProblemResult(status);
        return status.Code == StatusCodes.Status204NoContent ? NoContent() : StatusCode(status.Code, status);
    }

    /// <summary>
    /// The answer for a service status with a result: on success (2xx) the Result is the body (200 as an
    /// OkObjectResult; no result or code 204: 204 No Content), a status marked unsuccessful under a 2xx code is
    /// itself the body; any other code is a problem details body with the Msg as title and the Detail as detail.
    /// </summary>
    protected ActionResult RaldezaStatus<T>(StatusDto<T> status)
    {
        if (!IsSuccessCode(status.Code))
            return ProblemResult(status);
        if (!status.IsSuccess)
            return StatusCode(status.Code, status); // a refusal under a 2xx code: the status carries its Msg and Detail
        if (status.Result == null || status.Code == StatusCodes.Status204NoContent)
            return NoContent();
        return status.Code == StatusCodes.Status200OK ? Ok(status.Result) : StatusCode(status.Code, status.Result);
    }

    private static bool IsSuccessCode(int code) => code is >= 200 and < 300;

    private ActionResult ProblemResult(StatusDto status)
    {
        if (status.Code < 400)
            return StatusCode(status.Code);
        return Problem(detail: string.IsNullOrEmpty(status.Detail) ? null : status.Detail, statusCode: status.Code, title: status.Msg);
    }
}

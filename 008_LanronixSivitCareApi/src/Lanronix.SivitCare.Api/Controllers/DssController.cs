/*
 * Returns Dss package details for a diagnosis id and accepts approval requests, passing both to
 * the injected IDssSvc.
 */
using Lanronix.SivitCare.Api.Model.Dto.Request;
using Lanronix.SivitCare.Api.Model.Dto.Response;
using Lanronix.SivitCare.Api.Services.Contracts;
using LanroNix.AspNetCore.Hbys.Controllers;
using Microsoft.AspNetCore.Mvc;

namespace Lanronix.SivitCare.Api.Controllers;

public class DssController : HbysAuthorizedController
{
    private readonly IDssSvc _dssSvc;

    public DssController(IDssSvc dssSvc)
    {
        _dssSvc = dssSvc;
    }

    [HttpGet("diagnosis/{diagnosisId:int}")]
    public async Task<ActionResult<IEnumerable<DssPackageDetailRes>>> GetPackageDetailByDiagnosisId(int diagnosisId)
    {
        var response = await _dssSvc.GetPackageDetailByDiagnosisIdAsync(diagnosisId);
        return RaldezaStatus(response);
    }

    /// <summary>
    /// Unlike the lookup, this action returns a plain Task, so no service result is passed back. A
    /// completed call yields an empty response, and an exception propagates to the pipeline.
    /// </summary>
    [HttpPost("approval")]
    public async Task Approval(DssApprovalReq req)
    {
        await _dssSvc.ApprovalAsync(req);
    }
}

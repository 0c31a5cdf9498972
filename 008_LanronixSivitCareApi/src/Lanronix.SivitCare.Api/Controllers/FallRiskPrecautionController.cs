/*
 * Lists, reads, creates and deletes fall-risk precaution records through IFallRiskPrecautionsSvc,
 * and returns each StatusDto through RaldezaStatus. No update endpoint is exposed.
 */
using Lanronix.SivitCare.Api.Model.Dto;
using Lanronix.SivitCare.Api.Model.Dto.Request;
using Lanronix.SivitCare.Api.Model.Dto.Response;
using Lanronix.SivitCare.Api.Services.Contracts;
using LanroNix.AspNetCore.Hbys.Controllers;
using LanroNix.Model.Dto;
using Microsoft.AspNetCore.Mvc;

namespace Lanronix.SivitCare.Api.Controllers;

public class FallRiskPrecautionController : HbysAuthorizedController
{
    private readonly IFallRiskPrecautionsSvc _fallRiskPrecautionsSvc;

    public FallRiskPrecautionController(IFallRiskPrecautionsSvc fallRiskPrecautionsSvc)
    {
        _fallRiskPrecautionsSvc = fallRiskPrecautionsSvc;
    }

    /// <summary>
    /// Query-string values bind into FallRiskPrecautionsFilterReq to select the records. The list
    /// is typed with FallRiskPrecautionDto, while single reads and creates use
    /// FallRiskPrecautionsRes.
    /// </summary>
    [HttpGet("all")]
    public async Task<ActionResult<IEnumerable<FallRiskPrecautionDto>>> GetAll([FromQuery] FallRiskPrecautionsFilterReq req)
    {
        StatusDto<IEnumerable<FallRiskPrecautionDto>> res = await _fallRiskPrecautionsSvc.GetAllAsync(req);
        return RaldezaStatus(res);
    }
    
    [HttpGet("{id:int}")]
    public async Task<ActionResult<FallRiskPrecautionsRes>> Get([FromRoute] int id)
    {
        StatusDto<FallRiskPrecautionsRes> res = await _fallRiskPrecautionsSvc.GetByIdAsync(id);
        return RaldezaStatus(res);
    }
    
    /// <summary>
    /// Create posts to the controller's own route with no extra segment, while the "{id:int}"
    /// routes handle reading and deleting a single record.
    /// </summary>
    [HttpPost]
    public async Task<ActionResult<FallRiskPrecautionsRes>> Create([FromBody] FallRiskPrecautionsReq dto)
    {
        StatusDto<FallRiskPrecautionsRes> res = await _fallRiskPrecautionsSvc.AddAsync(dto);
        return RaldezaStatus(res);
    }
    
    /// <summary>
    /// Deletion yields a StatusDto with no payload, and it still goes through RaldezaStatus.
    /// </summary>
    [HttpDelete("{id:int}")]
    public async Task<ActionResult> Delete([FromRoute] int id)
    {
        StatusDto res = await _fallRiskPrecautionsSvc.RemoveAsync(id);
        return RaldezaStatus(res);
    }
}

/*
 * Lists the rules for a protocol number and updates a single rule. Each action forwards to
 * IRulesSvc and returns the result through RaldezaStatus.
 */
using Lanronix.SivitCare.Api.Model.Dto;
using Lanronix.SivitCare.Api.Model.Dto.Request;
using Lanronix.SivitCare.Api.Services.Contracts;
using LanroNix.AspNetCore.Hbys.Controllers;
using LanroNix.Model.Dto;
using Microsoft.AspNetCore.Mvc;

namespace Lanronix.SivitCare.Api.Controllers;

public class RuleController : HbysAuthorizedController
{
    private readonly IRulesSvc _rulesSvc;

    public RuleController(IRulesSvc rulesSvc)
    {
        _rulesSvc = rulesSvc;
    }

    /// <summary>
    /// This segment has no :int constraint, so a non-integer value still matches the route and
    /// fails later, at model binding.
    /// </summary>
    [HttpGet("all/{protocolNo}")]
    public async Task<ActionResult<IEnumerable<RuleDto>>> GetAll([FromRoute] int protocolNo)
    {
        var res = await _rulesSvc.GetAllRulesAsync(protocolNo);
        return RaldezaStatus(res);
    }
    
    [HttpPut]
    public async Task<ActionResult<RuleDto>> Edit([FromBody] RuleUpdateReq dto)
    {
        var res = await _rulesSvc.SetRuleAsync(dto);
        return RaldezaStatus(res);
    }
}

/*
 * Declares rule handling: listing RuleDto rules per protocolNo, setting a rule, and Valid, which
 * receives a YbIzlemGecmis vital together with its YbIzlemTanim definition.
 */
using Lanronix.SivitCare.Api.Model.Dto;
using Lanronix.SivitCare.Api.Model.Dto.Request;
using Lanronix.SivitCare.Api.Model.Dto.Response;
using LanroNix.Model.Dto;
using Lanronix.SivitCare.Ef.Entities;
using RulesEngine.Models;

#pragma warning disable CS8618
namespace Lanronix.SivitCare.Api.Services.Contracts;

public interface IRulesSvc
{
    /// <summary>
    /// Valid returns a plain Task with no StatusDto, so callers get no result payload from it.
    /// </summary>
    Task Valid(YbIzlemGecmis vital, YbIzlemTanim definition);
    Task<StatusDto<IEnumerable<RuleDto>>> GetAllRulesAsync(int protocolNo);
    Task<StatusDto<RuleDto>> SetRuleAsync(RuleUpdateReq req);
}

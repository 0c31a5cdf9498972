/*
 * Serves stored score records over HTTP and offers a set of score calculators. Every action passes
 * its inputs straight to the injected IScoreSvc and hands what comes back to the inherited
 * RaldezaStatus to build the HTTP result, so no scoring or data access happens in this controller.
 * The stored-score actions are async, take ids from the route, and each carries an AuthorizePerm
 * on the "score" resource whose CRUD kind matches the HTTP verb. The calculator actions are
 * synchronous POSTs that take a typed input body and carry no AuthorizePerm of their own. Only the
 * Casus additive action turns a service exception into a response here.
 */
using LanroNix.AspNetCore.Hbys.Controllers;
using Lanronix.Clinical.Utils;
using Lanronix.Clinical.Utils.Dto;
using Lanronix.SivitCare.Api.Middleware.Permission.Attributes;
using Lanronix.SivitCare.Api.Middleware.Permission.Enums;
using Lanronix.SivitCare.Api.Model.Dto;
using Lanronix.SivitCare.Api.Model.Dto.Request;
using Lanronix.SivitCare.Api.Model.Dto.Response;
using Lanronix.SivitCare.Api.Services.Contracts;
using Lanronix.SivitCare.Ef.Entities.Enums;
using Lanronix.SivitCare.Ef.Model.Dto;
using Microsoft.AspNetCore.Mvc;

namespace Lanronix.SivitCare.Api.Controllers;

/// <summary>
/// RaldezaStatus is not declared here and there is no using static, so it comes from
/// HbysAuthorizedController; every action depends on it.
/// </summary>
public class ScoreController : HbysAuthorizedController
{
    /// <summary>
    /// The only field, set once by constructor injection; every action delegates to it.
    /// </summary>
    private readonly IScoreSvc _scoreSvc;

    public ScoreController(IScoreSvc scoreSvc) => _scoreSvc = scoreSvc;

    /// <summary>
    /// Get scores by protocolNo
    /// </summary>
    [HttpGet("all/{protocolNo:int}/{type}/{yatPol}")]
    [AuthorizePerm("score", CrudType.View)]
    public async Task<ActionResult<IEnumerable<ScoreRes>>> GetAll([FromRoute] int protocolNo,
        [FromRoute] ScoreType type, [FromRoute] string yatPol = "Y")
    {
        // The route needs exactly three segments after "all" (protocolNo, type and yatPol), which
        // keeps it apart from the two-segment preRegisterId overload below. The :int constraint
        // stops a non-numeric protocolNo from matching, and yatPol reaches the service unchanged.
        var response = await _scoreSvc.GetAllAsync(protocolNo, type, yatPol);
        return RaldezaStatus(response);
    }

    /// <summary>
    /// Get scores by PreRegisterId
    /// </summary>
    [HttpGet("all/{preRegisterId:int}/{type}")]
    [AuthorizePerm("score", CrudType.View)]
    public async Task<ActionResult<IEnumerable<ScoreRes>>> GetAll([FromRoute] int preRegisterId,
        [FromRoute] ScoreType type)
    {
        // Shares the "all" prefix and the action name with the protocolNo overload, so routing
        // tells them apart only by segment count. For example, all/15/x selects this action, while
        // all/15/x/Y selects the other one.
        var response = await _scoreSvc.GetAllByPreRegisterIdAsync(preRegisterId, type);
        return RaldezaStatus(response);
    }

    /// <summary>
    /// Get Score by Id
    /// </summary>
    [HttpGet("{id:int}")]
    [AuthorizePerm("score", CrudType.View)]
    public async Task<ActionResult<ScoreRes>> Get([FromRoute] int id)
    {
        // What an unknown id produces is decided by the service response and RaldezaStatus, not
        // here.
        var response = await _scoreSvc.GetByIdAsync(id);
        return RaldezaStatus(response);
    }

    /// <summary>
    /// Add Score
    /// </summary>
    [HttpPost]
    [AuthorizePerm("score", CrudType.Create)]
    public async Task<ActionResult<ScoreRes>> Create([FromBody] ScoreReq dto)
    {
        // No checks are made on the body in this controller before the service call.
        var response = await _scoreSvc.AddAsync(dto);
        return RaldezaStatus(response);
    }

    /// <summary>
    /// Edit Score
    /// </summary>
    [HttpPut("{id:int}")]
    [AuthorizePerm("score", CrudType.Edit)]
    public async Task<ActionResult<ScoreRes>> Edit([FromRoute] int id, [FromBody] ScoreReq dto)
    {
        // The route id is passed separately from the body, so it is the service that decides which
        // record the body is applied to.
        var response = await _scoreSvc.UpdateAsync(id, dto);
        return RaldezaStatus(response);
    }

    /// <summary>
    /// Delete Score
    /// </summary>
    [HttpDelete("{id:int}")]
    [AuthorizePerm("score", CrudType.Delete)]
    public async Task<ActionResult> Delete([FromRoute] int id)
    {
        // Returns an untyped ActionResult, so any content in the response comes only from what
        // RaldezaStatus builds from the service result.
        var response = await _scoreSvc.RemoveAsync(id);
        return RaldezaStatus(response);
    }

    /// <summary>
    /// Get last score values
    /// </summary>
    [HttpGet("latest/{preRegisterId:int}")]
    [AuthorizePerm("score", CrudType.View)]
    public async Task<ActionResult<IEnumerable<LatestValueDto<ScoreType>>>> GetLastScores([FromRoute] int preRegisterId)
    {
        // Keyed by preRegisterId rather than by protocolNo. It returns one LatestValueDto per
        // ScoreType instead of full ScoreRes records.
        var response = await _scoreSvc.GetLastScoresAsync(preRegisterId);
        return RaldezaStatus(response);
    }

    /// <summary>
    /// Get last score by type
    /// </summary>
    [HttpGet("latest/{preRegisterId:int}/{type}")]
    [AuthorizePerm("score", CrudType.View)]
    public async Task<ActionResult<ScoreRes>> GetLastScore([FromRoute] int preRegisterId, [FromRoute] ScoreType type)
    {
        // Adding a type segment to "latest" narrows the result to a single full ScoreRes of that
        // type.
        var response = await _scoreSvc.GetLastScoreAsync(preRegisterId, type);
        return RaldezaStatus(response);
    }

    /// <summary>
    /// Get last score's score value
    /// </summary>
    [HttpGet("latestvalue/{preRegisterId:int}/{type}")]
    [AuthorizePerm("score", CrudType.View)]
    public async Task<ActionResult<string>> GetLastScoreValue([FromRoute] int preRegisterId, [FromRoute] ScoreType type)
    {
        // Uses the separate "latestvalue" prefix and returns only the score value as a string, not
        // the whole record.
        var response = await _scoreSvc.GetLastScoreValueAsync(preRegisterId, type);
        return RaldezaStatus(response);
    }

    /// <summary>
    /// Calculate Apache2 result
    /// </summary>
    [HttpPost("apachecalculate")]
    public ActionResult<ApacheResultDto> ApacheScoreCalculate([FromBody] ApacheInputDto data)
    {
        // From here on, the calculators need no stored record or route id. Each one passes the
        // service result to RaldezaStatus with no try/catch, so any exception the service throws
        // leaves this action.
        return RaldezaStatus(_scoreSvc.ApacheCalculate(data));
    }

    /// <summary>
    /// Calculate SAPS3 result
    /// </summary>
    [HttpPost("sapscalculate")]
    public ActionResult<SapsResultDto> SapsCalculate([FromBody] SapsInputDto data)
    {
        return RaldezaStatus(_scoreSvc.SapsCalculate(data));
    }

    /// <summary>
    /// Calculate Sofa2 result
    /// </summary>
    [HttpPost("sofacalculate")]
    public ActionResult<SofaResultDto> SofaCalculate([FromBody] SofaInputDto data)
    {
        return RaldezaStatus(_scoreSvc.SofaCalculate(data));
    }

    /// <summary>
    /// Calculate Euroscore result
    /// </summary>
    [HttpPost("eurocalculate")]
    public ActionResult<EuroResultDto> EuroCalculate([FromBody] EuroInputDto data)
    {
        return RaldezaStatus(_scoreSvc.EuroCalculate(data));
    }

    /// <summary>
    /// Calculate Prism3 result
    /// </summary>
    [HttpPost("prismcalculate")]
    public ActionResult<PrismResultDto> PrismCalculate([FromBody] PrismInputDto data)
    {
        return RaldezaStatus(_scoreSvc.PrismCalculate(data));
    }

    /// <summary>
    /// Calculate Apgar behaviors
    /// </summary>
    [HttpPost("apgarcalculate")]
    public ActionResult<ApgarScoreResultDto> ApgarCalculate([FromBody] ApgarInputDto data)
    {
        return RaldezaStatus(_scoreSvc.ApgarCalculate(data));
    }

    /// <summary>
    /// Calculate SNAPPE2 points
    /// </summary>
    [HttpPost("snap2calculate")]
    public ActionResult<Snap2ResultDto> Snap2Calculate([FromBody] Snap2InputDto data)
    {
        return RaldezaStatus(_scoreSvc.Snap2Calculate(data));
    }

    /// <summary>
    /// Calculate Gfr
    /// </summary>
    [HttpPost("gfrcalculate")]
    public ActionResult<GfrResultDto> GfrCalculate([FromBody] GfrInputDto data)
    {
        return RaldezaStatus(_scoreSvc.GfrCalculate(data));
    }

    /// <summary>
    /// Calculate Casus Additive risk value
    /// </summary>
    [HttpPost("casusadditivecalculate")]
    public ActionResult<CasusResultDto> CasusAdditiveCalculate([FromBody] CasusAdditiveInputDto data)
    {
        // This is the only calculator wrapped in a try block; other exception types still
        // propagate.
        try
        {
            return RaldezaStatus(_scoreSvc.CasusAdditiveCalculate(data));
        }
        catch (ArgumentException e)
        {
            // Maps an ArgumentException to a 400 problem response, with the message as the detail
            // and no instance. The title is the parameter name, a space and the message, so a null
            // ParamName makes the title start with a space.
            return Problem(e.Message, null, 400, $"{e.ParamName} {e.Message}");
        }
    }

    /// <summary>
    /// Calculate Casus logistic risk value
    /// </summary>
    [HttpPost("casuslogisticcalculate")]
    public ActionResult<CasusResultDto> CasusLogisticCalculate([FromBody] CasusLogisticInputDto data)
    {
        // Unlike the additive variant above, this one has no catch, so an ArgumentException from
        // the service is not turned into a 400 here.
        return RaldezaStatus(_scoreSvc.CasusLogisticCalculate(data));
    }

    /// <summary>
    /// Calculate Braden's points
    /// </summary>
    [HttpPost("bradencalculate")]
    public ActionResult<BradenResultDto> BradenCalculate([FromBody] BradenInputDto data)
    {
        return RaldezaStatus(_scoreSvc.BradenCalculate(data));
    }

    /// <summary>
    /// Calculate Braden Q's points
    /// </summary>
    [HttpPost("bradenqcalculate")]
    public ActionResult<BradenQResultDto> BradenQCalculate([FromBody] BradenQInputDto data)
    {
        return RaldezaStatus(_scoreSvc.BradenQCalculate(data));
    }

    /// <summary>
    /// Calculate Norton's points
    /// </summary>
    [HttpPost("nortoncalculate")]
    public ActionResult<NortonResultDto> NortonCalculate([FromBody] NortonInputDto data)
    {
        return RaldezaStatus(_scoreSvc.NortonCalculate(data));
    }

    /// <summary>
    /// Calculate Push's points
    /// </summary>
    [HttpPost("pushcalculate")]
    public ActionResult<PushResultDto> PushCalculate([FromBody] PushInputDto data)
    {
        return RaldezaStatus(_scoreSvc.PushCalculate(data));
    }

    /// <summary>
    /// Calculate Gks points
    /// </summary>
    [HttpPost("gkscalculate")]
    public ActionResult<GlasgowResultDto> GksCalculate([FromBody] NewGlasgowInputDto data)
    {
        // The input type is NewGlasgowInputDto but the result type is GlasgowResultDto; both are
        // given to the service as they are.
        return RaldezaStatus(_scoreSvc.GksCalculate(data));
    }

    /// <summary>
    /// Calculate Pelod Score
    /// </summary>
    [HttpPost("pelodcalculate")]
    public ActionResult<PelodResultDto> PelodCalculate([FromBody] PelodInputDto data)
    {
        return RaldezaStatus(_scoreSvc.PelodCalculate(data));
    }

    /// <summary>
    /// Calculate Ema Score
    /// </summary>
    [HttpPost("emacalculate")]
    public ActionResult<EmaResultDto> EmaCalculate([FromBody] EmaInputDto data)
    {
        return RaldezaStatus(_scoreSvc.EmaCalculate(data));
    }

    /// <summary>
    /// Calculate QSofa Score
    /// </summary>
    [HttpPost("qsofacalculate")]
    public ActionResult<QSofaResultDto> QSofaCalculate([FromBody] QSofaInputDto data)
    {
        return RaldezaStatus(_scoreSvc.QSofaCalculate(data));
    }

    /// <summary>
    /// Calculate AaO2/PaO2 Gradient Score
    /// </summary>
    [HttpPost("aao2gradientcalculate")]
    public ActionResult<AaO2GradientResultDto> AaO2GradientCalculate([FromBody] AaO2GradientInputDto data)
    {
        // Like the other calculators, this one reads only the posted body and returns whatever
        // RaldezaStatus makes of the service result.
        return RaldezaStatus(_scoreSvc.AaO2GradientCalculate(data));
    }
}

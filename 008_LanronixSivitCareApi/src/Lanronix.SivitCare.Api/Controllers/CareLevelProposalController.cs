/*
 * Deprecated entry point for the care level questionnaire: it returns the question list and
 * calculates a proposed level from posted answers, each through one call to ICareLevelProposalSvc
 * whose result goes to RaldezaStatus. The Obsolete attribute only raises compiler warnings where
 * this type is referenced and does not stop its routes from being served. CareLevelController
 * offers the same two calls under its proposal routes.
 */
using Lanronix.SivitCare.Api.Model.Dto.Request;
using Lanronix.SivitCare.Api.Model.Dto.Response;
using Lanronix.SivitCare.Api.Services.Contracts;
using LanroNix.AspNetCore.Controllers;
using LanroNix.AspNetCore.Hbys.Controllers;
using LanroNix.Model.Dto;
using Microsoft.AspNetCore.Http;
using Microsoft.AspNetCore.Mvc;

namespace Lanronix.SivitCare.Api.Controllers
{
    [Obsolete("Use CareLevelController")]
    public class CareLevelProposalController : HbysAuthorizedController
    {
        private readonly ICareLevelProposalSvc _careLevelProposalSvc;

        public CareLevelProposalController(ICareLevelProposalSvc careLevelProposalSvc)
        {
            _careLevelProposalSvc = careLevelProposalSvc;
        }

        [HttpGet("question")]
        public async Task<ActionResult<IEnumerable<CareLevelQuestionRes>>> GetQuestions()
        {
            StatusDto<IEnumerable<CareLevelQuestionRes>> res = await _careLevelProposalSvc.GetQuestionsAsync();
            return RaldezaStatus(res);
        }

        [HttpPost]
        public async Task<ActionResult<int>> Calculate([FromBody] CareLevelProposalReq dto)
        {
            StatusDto<int> res = await _careLevelProposalSvc.CalculateLevelAsync(dto);
            return RaldezaStatus(res);
        }
    }
}

/*
 * Handles care level selection and the scoring questionnaire that proposes a level. Listing,
 * checking and creating a selection, and asking whether a sub-department requires a level, go to
 * ICareLevelSvc, keyed by pre-registration or sub-department id. The question list and level
 * calculation go to ICareLevelProposalSvc. Routes are fixed strings rather than action names, and
 * the two proposal routes repeat the endpoints of CareLevelProposalController through the same
 * service calls.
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
    public class CareLevelController : HbysAuthorizedController
    {
        private readonly ICareLevelSvc _careLevelSvc;
        private readonly ICareLevelProposalSvc _proposalSvc;

        public CareLevelController(ICareLevelSvc careLevelSvc, ICareLevelProposalSvc proposalSvc)
        {
            _careLevelSvc = careLevelSvc;
            _proposalSvc = proposalSvc;
        }

        [HttpGet("all/{preRegisterId:int}")]
        public async Task<ActionResult<IEnumerable<CareLevelRes>>> GetAll([FromRoute] int preRegisterId)
        {
            StatusDto<IEnumerable<CareLevelRes>> res = await _careLevelSvc.GetAllAsync(preRegisterId);
            return RaldezaStatus(res);
        }

        /// <summary>
        /// Unlike the other actions, this returns the awaited service value directly instead of
        /// passing it through RaldezaStatus.
        /// </summary>
        [HttpGet("check/{preRegisterId:int}")]
        public async Task<ActionResult<bool>> CheckLevelSelected([FromRoute] int preRegisterId)
        {
            return await _careLevelSvc.CheckLevelSelectedAsync(preRegisterId);
        }

        [HttpPost]
        public async Task<ActionResult<CareLevelRes>> Create([FromBody] CareLevelReq dto)
        {
            StatusDto<CareLevelRes> res = await _careLevelSvc.AddAsync(dto);
            return RaldezaStatus(res);
        }


        [HttpGet("proposal/question")]
        public async Task<ActionResult<IEnumerable<CareLevelQuestionRes>>> GetQuestions()
        {
            StatusDto<IEnumerable<CareLevelQuestionRes>> res = await _proposalSvc.GetQuestionsAsync();
            return RaldezaStatus(res);
        }

        /// <summary>
        /// The posted answers go to CalculateLevelAsync, and the integer level comes back inside a
        /// StatusDto&lt;int&gt;.
        /// </summary>
        [HttpPost("proposal")]
        public async Task<ActionResult<int>> Calculate([FromBody] CareLevelProposalReq dto)
        {
            StatusDto<int> res = await _proposalSvc.CalculateLevelAsync(dto);
            return RaldezaStatus(res);
        }

        [HttpGet("iscarelevelrequired/{subDepartmentId:int}")]
        public async Task<ActionResult<bool>> IsCareLevelRequired([FromRoute] int subDepartmentId)
        {
            StatusDto<bool> res = await _careLevelSvc.IsCareLevelRequired(subDepartmentId);
            return RaldezaStatus(res);
        }
    }
}

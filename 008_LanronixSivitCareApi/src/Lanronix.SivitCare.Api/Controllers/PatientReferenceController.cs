/*
 * Manages patient references tied to a pre-registration by passing each request to the injected
 * reference service and returning the result through RaldezaStatus. Each route uses the [action]
 * token, so the path starts with the method name, as in GetById/42. No action declares an
 * AuthorizePerm attribute.
 */
using System.Collections.Generic;
using System.Threading.Tasks;
using LanroNix.AspNetCore.Hbys.Controllers;
using Lanronix.SivitCare.Api.Model.Dto;
using Lanronix.SivitCare.Api.Model.Dto.Request;
using Lanronix.SivitCare.Api.Model.Dto.Response;
using Lanronix.SivitCare.Api.Services.Contracts;
using Lanronix.SivitCare.Ef.Entities.Enums;
using LanroNix.Model.Dto;
using Microsoft.AspNetCore.Mvc;

namespace Lanronix.SivitCare.Api.Controllers
{
    public class PatientReferenceController : HbysAuthorizedController
    {
        private readonly IPatientReferenceSvc _patientReferenceSvc;
        public PatientReferenceController(IPatientReferenceSvc patientReferenceSvc)
        {
            _patientReferenceSvc = patientReferenceSvc;
        }

        /// <summary>
        /// Despite the action name, the route value is a pre-register id, and the response is a
        /// list of references.
        /// </summary>
        [HttpGet("[action]/{preRegisterId:int}")]
        public async Task<ActionResult<StatusDto<IEnumerable<PatientReferenceRes>>>> GetById([FromRoute] int preRegisterId)
        {
            var result = await _patientReferenceSvc.GetByPreRegisterIdAsync(preRegisterId);
            return RaldezaStatus(result);
        }

        /// <summary>
        /// Both overloads share the action name. Routing separates them by segment count, so
        /// GetReferenceSettings/7 lands here and GetReferenceSettings/7/{ruleType} lands below.
        /// </summary>
        [HttpGet("[action]/{preRegisterId:int}")]
        public async Task<ActionResult<List<PatienReferenceRuleSettingsDto>>> GetReferenceSettings([FromRoute] int preRegisterId)
        {
            var result = await _patientReferenceSvc.GetReferenceSettings(preRegisterId);
            return RaldezaStatus(result);
        }

        /// <summary>
        /// ruleType binds from the route as a RuleType member name or its numeric value.
        /// </summary>
        [HttpGet("[action]/{preRegisterId:int}/{ruleType}")]
        public async Task<ActionResult<List<PatienReferenceRuleSettingsDto>>> GetReferenceSettings([FromRoute] int preRegisterId, [FromRoute] RuleType ruleType)
        {
            var result = await _patientReferenceSvc.GetReferenceSettingsByRule(preRegisterId, ruleType);
            return RaldezaStatus(result);
        }

        [HttpPost("[action]")]
        public async Task<ActionResult<StatusDto<PatientReferenceRes>>> Add([FromBody] PatientReferenceReq request)
        {
            var result = await _patientReferenceSvc.AddAsync(request);
            return RaldezaStatus(result);
        }

        /// <summary>
        /// The record id is read from the body's Id property, not from the route.
        /// </summary>
        [HttpPut("[action]")]
        public async Task<ActionResult<StatusDto<PatientReferenceRes>>> Update([FromBody] PatientReferenceReq request)
        {
            var result = await _patientReferenceSvc.UpdateAsync(request.Id, request);
            return RaldezaStatus(result);
        }

        [HttpPut("[action]")]
        public async Task<ActionResult<StatusDto<PatientReferenceRes>>> AddOrUpdate([FromBody] PatientReferenceReq request)
        {
            var result = await _patientReferenceSvc.AddOrUpdateAsync(request);
            return RaldezaStatus(result);
        }

        /// <summary>
        /// The id parameter has no binding attribute but matches the {id:int} segment, so it is
        /// taken from the path.
        /// </summary>
        [HttpDelete("[action]/{id:int}")]
        public async Task<ActionResult<StatusDto<PatientReferenceRes>>> Delete(int id)
        {
            var result = await _patientReferenceSvc.RemoveAsync(id);
            return RaldezaStatus(result);
        }
    }
}

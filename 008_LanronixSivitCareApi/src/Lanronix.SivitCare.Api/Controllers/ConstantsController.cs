/*
 * Serves read-only lookup lists: invoice descriptions by parent id, id/name lists by an integer
 * type or group, and key-based searches over ICD, ATC, services, nursing diagnoses, NCP constants
 * and package services. Every action awaits exactly one IConstantsSvc call with the bound route or
 * query values unchanged and hands the result to RaldezaStatus. Matching, filtering and what an
 * empty result turns into are therefore decided in the service and in that helper, not here.
 */
using System.Collections.Generic;
using System.Threading.Tasks;
using Lanronix.SivitCare.Api.Model.Dto;
using Lanronix.SivitCare.Api.Model.Enums;
using Lanronix.SivitCare.Api.Services.Contracts;
using LanroNix.AspNetCore.Hbys.Attributes;
using LanroNix.AspNetCore.Hbys.Controllers;
using Lanronix.SivitCare.Ef.Entities.Enums;
using Microsoft.AspNetCore.Authorization;
using Microsoft.AspNetCore.Mvc;

namespace Lanronix.SivitCare.Api.Controllers
{
    /// <summary>
    /// No action in this class carries its own permission attribute, so the class-level attribute
    /// and the base controller govern access for all of them.
    /// </summary>
    [HbysDontCheckModulePermissions]
    public class ConstantsController : HbysAuthorizedController
    {
        /// <summary>
        /// Set once by the constructor and shared by every action; the controller holds no other
        /// state.
        /// </summary>
        private readonly IConstantsSvc _constantsSvc;

        public ConstantsController(IConstantsSvc constantsSvc)
        {
            _constantsSvc = constantsSvc;
        }

        /// <summary>
        /// The int constraint means a non-numeric segment such as invoicedescription/abc matches no
        /// route rather than reaching the action with a bad value; the typ and group routes below
        /// work the same way.
        /// </summary>
        [HttpGet("invoicedescription/{parentId:int}")]
        [ProducesResponseType(200)]
        [ProducesResponseType(204)]
        [ProducesResponseType(401)]
        public async Task<ActionResult<IEnumerable<CodeNameDto>>> GetInvoiceDescription([FromRoute] int parentId)
        {
            var result = await _constantsSvc.GetInvoiceDescriptionAsync(parentId);
            return RaldezaStatus(result);
        }

        [HttpGet("sendinginstitutions/{typ:int}")]
        [ProducesResponseType(200)]
        [ProducesResponseType(204)]
        [ProducesResponseType(401)]
        public async Task<ActionResult<IEnumerable<IdNameDto>>> GetSendingInstitution([FromRoute] int typ)
        {
            var result = await _constantsSvc.GetSendingInstitutionAsync(typ);
            return RaldezaStatus(result);
        }

        [HttpGet("definitions/{group:int}")]
        [ProducesResponseType(200)]
        [ProducesResponseType(204)]
        [ProducesResponseType(401)]
        public async Task<ActionResult<IEnumerable<IdNameDto>>> GetDefinitions([FromRoute] int group)
        {
            var result = await _constantsSvc.GetDefinitionsAsync(group);
            return RaldezaStatus(result);
        }

        /// <summary>
        /// key comes from the query string, as in icd?key=A09; if it is left out it binds as null
        /// and goes to the service unchanged, the same as in the other search actions.
        /// </summary>
        [HttpGet("icd")]
        [ProducesResponseType(200)]
        [ProducesResponseType(204)]
        [ProducesResponseType(401)]
        public async Task<ActionResult<IEnumerable<IcdDto>>> GetSearchIcd([FromQuery] string key)
        {
            var result = await _constantsSvc.GetSearchIcdAsync(key);
            return RaldezaStatus(result);
        }

        [HttpGet("atc")]
        [ProducesResponseType(200)]
        [ProducesResponseType(204)]
        [ProducesResponseType(401)]
        public async Task<ActionResult<IEnumerable<IdNameDto>>> GetSearchAtc([FromQuery] string key)
        {
            var result = await _constantsSvc.GetSearchAtcAsync(key);
            return RaldezaStatus(result);
        }

        /// <summary>
        /// type has no binding attribute, so model binding takes it from the request values, for
        /// example services?key=x&amp;type=1 or the enum member name.
        /// </summary>
        [HttpGet("services")]
        [ProducesResponseType(200)]
        [ProducesResponseType(204)]
        [ProducesResponseType(401)]
        public async Task<ActionResult<IEnumerable<ServiceDto>>> GetSearchServices([FromQuery] string key, ServiceListType type)
        {
            var result = await _constantsSvc.GetSearchServicesAsync(key, type);
            return RaldezaStatus(result);
        }

        [HttpGet("nursingdiagnosis")]
        [ProducesResponseType(200)]
        [ProducesResponseType(204)]
        [ProducesResponseType(401)]
        public async Task<ActionResult<IEnumerable<IdNameDto>>> GetSearchNursingDiagnosis([FromQuery] string key)
        {
            var result = await _constantsSvc.GetSearchNursingDiagnosisAsync(key);
            return RaldezaStatus(result);
        }


        /// <summary>
        /// An ndId left out of the query binds as 0 and type as the default value 0, and both are
        /// forwarded without any check.
        /// </summary>
        [HttpGet("ncpconstants")]
        [ProducesResponseType(200)]
        [ProducesResponseType(204)]
        [ProducesResponseType(401)]
        public async Task<ActionResult<IEnumerable<IdNameDto>>> GetSearchNcpConstants([FromQuery] string key, [FromQuery] int ndId, [FromQuery] NcpConstType type)
        {
            var result = await _constantsSvc.GetSearchNcpConstantsAsync(key, ndId, type);
            return RaldezaStatus(result);
        }

        /// <summary>
        /// Returns QuickPackageDto items rather than IdNameDto but follows the same single-call
        /// pattern.
        /// </summary>
        [HttpGet("packageservices")]
        [ProducesResponseType(200)]
        [ProducesResponseType(204)]
        [ProducesResponseType(401)]
        public async Task<ActionResult<IEnumerable<QuickPackageDto>>> GetSearchPackageServices([FromQuery]string key)
        {
            var result = await _constantsSvc.GetSearchPackageServicesAsync(key);
            return RaldezaStatus(result);
        }
    }
}

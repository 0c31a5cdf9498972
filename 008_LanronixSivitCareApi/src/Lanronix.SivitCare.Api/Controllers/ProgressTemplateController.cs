/*
 * Exposes HTTP endpoints for progress templates, each a thin pass-through: the action reads route
 * or body values, awaits one IProgressTemplateSvc call, and hands the result to the inherited
 * RaldezaStatus helper to form the response. Every action carries an AuthorizePerm tag with the
 * "progresstemplate" key and the CrudType that fits its verb (View, Create, Edit or Delete). No
 * state is kept beyond the injected service, so the actions can be called in any order.
 */
using System.Collections.Generic;
using System.Threading.Tasks;
using LanroNix.AspNetCore.Hbys.Controllers;
using LanroNix.Model.Dto;
using Lanronix.SivitCare.Api.Middleware.Permission.Attributes;
using Lanronix.SivitCare.Api.Middleware.Permission.Enums;
using Lanronix.SivitCare.Api.Model.Dto.Request;
using Lanronix.SivitCare.Api.Model.Dto.Response;
using Lanronix.SivitCare.Api.Services.Contracts;
using Microsoft.AspNetCore.Mvc;

namespace Lanronix.SivitCare.Api.Controllers
{
    public class ProgressTemplateController : HbysAuthorizedController
    {
        /// <summary>
        /// Set once by the constructor through dependency injection and only read afterwards.
        /// </summary>
        private readonly IProgressTemplateSvc _progressTemplateSvc;
        public ProgressTemplateController(IProgressTemplateSvc progressTemplateSvc)
        {
            _progressTemplateSvc = progressTemplateSvc;
        }
        /// <summary>
        /// The [action] token puts the method name into the path, so renaming the method changes
        /// the URL; the int constraint means a non-numeric doctorId does not match this route.
        /// </summary>
        [HttpGet("[action]/{doctorId:int}")]
        [AuthorizePerm("progresstemplate", CrudType.View)]
        public async Task<ActionResult<StatusDto<ProgressTemplateRes>>> GetAllByDoctorId([FromRoute] int doctorId)
        {
            var result = await _progressTemplateSvc.GetAllAsync(doctorId);
            return RaldezaStatus<IEnumerable<ProgressTemplateRes>>(result);
        }
        
        /// <summary>
        /// All three path values must be integers and are passed in the same order to
        /// GetAllFilledTemplatesAsync.
        /// </summary>
        [HttpGet("[action]/{doctorId:int}/{preRegisterId:int}/{protocolNo:int}")]
        [AuthorizePerm("progresstemplate", CrudType.View)]
        public async Task<ActionResult<StatusDto<ProgressTemplateRes>>> GetAllFilledTemplatesByDoctorId([FromRoute] int doctorId,[FromRoute] int preRegisterId, [FromRoute] int protocolNo)
        {
            var result = await _progressTemplateSvc.GetAllFilledTemplatesAsync(doctorId,preRegisterId,protocolNo);
            return RaldezaStatus<List<ProgressTemplateRes>>(result);
        }

        [HttpPost("[action]")]
        [AuthorizePerm("progresstemplate", CrudType.Create)]
        public async Task<ActionResult<StatusDto<ProgressTemplateRes>>> Add([FromBody] ProgressTemplateReq request)
        {
            var result = await _progressTemplateSvc.AddAsync(request);
            return RaldezaStatus<ProgressTemplateRes>(result);
        }
        [HttpPut("[action]")]
        [AuthorizePerm("progresstemplate", CrudType.Edit)]
        public async Task<ActionResult<StatusDto<ProgressTemplateRes>>> Update([FromBody] ProgressTemplateReq request)
        {
            // The id comes from the request body, not the route: a body with no Id sends 0 to
            // UpdateAsync, because GetValueOrDefault returns the int default.
            var result = await _progressTemplateSvc.UpdateAsync(request.Id.GetValueOrDefault(), request);
            return RaldezaStatus<ProgressTemplateRes>(result);
        }
        [HttpDelete("[action]/{Id:int}")]
        [AuthorizePerm("progresstemplate", CrudType.Delete)]
        public async Task<ActionResult<StatusDto<ProgressTemplateRes>>> Delete([FromRoute] int Id)
        {
            var result = await _progressTemplateSvc.RemoveAsync(Id);
            return RaldezaStatus(result);
        }
    }
}

/*
 * Exposes create, read, update and delete endpoints for consultations, each delegating once to
 * IConsultationSvc and returning the outcome through RaldezaStatus. Each action is guarded by
 * AuthorizePerm on the "consultation" resource with the CrudType that matches its effect. Reads
 * need View, while create, edit and delete each need their own right.
 */
using System.Collections.Generic;
using System.Threading.Tasks;
using Lanronix.SivitCare.Api.Model.Dto.Request;
using Lanronix.SivitCare.Api.Model.Dto.Response;
using Lanronix.SivitCare.Api.Services.Contracts;
using LanroNix.AspNetCore.Hbys.Controllers;
using Lanronix.SivitCare.Api.Middleware.Permission.Attributes;
using Lanronix.SivitCare.Api.Middleware.Permission.Enums;
using Microsoft.AspNetCore.Authorization;
using Microsoft.AspNetCore.Mvc;
using Microsoft.Extensions.Logging;

namespace Lanronix.SivitCare.Api.Controllers
{
    /// <summary>
    /// Hekim - Konsultasyon
    /// </summary>
    public class ConsultationController : HbysAuthorizedController
    {
        /// <summary>
        /// The only dependency; every action forwards to it without changing the data.
        /// </summary>
        private readonly IConsultationSvc _consultationSvc;
        public ConsultationController(IConsultationSvc consultationSvc)
        {
            _consultationSvc = consultationSvc;
        }

        /// <summary>
        /// Uses POST so the ConsultationFilterReq can travel in the body, but it only reads, which
        /// is why it is gated by View rather than Create.
        /// </summary>
        [HttpPost("all")]
        [AuthorizePerm("consultation", CrudType.View)]
        public async Task<ActionResult<IEnumerable<ConsultationRes>>> GetAll([FromBody] ConsultationFilterReq req)
        {
            var result = await _consultationSvc.GetAllAsync(req);
            return RaldezaStatus(result);
        }

        [HttpGet("{id:int}")]
        [AuthorizePerm("consultation", CrudType.View)]
        public async Task<ActionResult<ConsultationRes>> Get([FromRoute] int id)
        {
            var result = await _consultationSvc.GetByIdAsync(id);
            return RaldezaStatus(result);
        }

        /// <summary>
        /// Looks up by pre-registration id, not by consultation id; which record counts as latest
        /// is decided by GetLatestAsync.
        /// </summary>
        [HttpGet("latest/{preRegisterId:int}")]
        [AuthorizePerm("consultation", CrudType.View)]
        public async Task<ActionResult<ConsultationRes>> GetLatest([FromRoute] int preRegisterId)
        {
            var result = await _consultationSvc.GetLatestAsync(preRegisterId);
            return RaldezaStatus(result);
        }

        /// <summary>
        /// The [action] token is replaced by the method name, so a call for pre-registration 5 goes
        /// to IsEhuConsultable/5.
        /// </summary>
        [HttpGet("[action]/{preRegisterId:int}")]
        [AuthorizePerm("consultation", CrudType.View)]
        public async Task<ActionResult<bool>> IsEhuConsultable([FromRoute] int preRegisterId)
        {
            var result = await _consultationSvc.IsEhuConsultable(preRegisterId);
            return RaldezaStatus(result);
        }

        [HttpPost]
        [AuthorizePerm("consultation", CrudType.Create)]
        public async Task<ActionResult<ConsultationRes>> Create([FromBody] ConsultationReq dto)
        {
            var result = await _consultationSvc.AddAsync(dto);
            return RaldezaStatus(result);
        }

        /// <summary>
        /// The route id and the body are passed separately to UpdateAsync; this action does not
        /// compare them.
        /// </summary>
        [HttpPut("{id:int}")]
        [AuthorizePerm("consultation", CrudType.Edit)]
        public async Task<ActionResult<ConsultationRes>> Edit([FromRoute] int id, [FromBody] ConsultationReq dto)
        {
            var result = await _consultationSvc.UpdateAsync(id, dto);
            return RaldezaStatus(result);
        }

        /// <summary>
        /// Declared as a plain ActionResult, so no response body type is advertised.
        /// </summary>
        [HttpDelete("{id:int}")]
        [AuthorizePerm("consultation", CrudType.Delete)]
        public async Task<ActionResult> Delete([FromRoute] int id)
        {
            var result = await _consultationSvc.RemoveAsync(id);
            return RaldezaStatus(result);
        }
    }
}

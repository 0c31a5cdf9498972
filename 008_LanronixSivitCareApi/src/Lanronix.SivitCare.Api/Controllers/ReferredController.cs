/*
 * Serves patient referral records by forwarding each request to IReferredSvc and returning the
 * outcome through the inherited RaldezaStatus helper. All actions share the "referral" permission
 * key, and each CrudType follows the HTTP verb.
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
    public class ReferredController : HbysAuthorizedController
    {
        private readonly IReferredSvc _referredSvc;
        public ReferredController(IReferredSvc referredSvc)
        {
            _referredSvc = referredSvc;
        }

        /// <summary>
        /// The literal "all" prefix keeps this GET apart from the "{id:int}" GET below; without it,
        /// both would match a single numeric segment and the route would be ambiguous. The number
        /// here is a patient id, passed to GetAllAsync.
        /// </summary>
        [HttpGet("all/{patientId:int}")]
        [AuthorizePerm("referral", CrudType.View)]
        public async Task<ActionResult<IEnumerable<ReferredRes>>> GetAll([FromRoute] int patientId)
        {
            var result = await _referredSvc.GetAllAsync(patientId);
            return RaldezaStatus<IEnumerable<ReferredRes>>(result);
        }
        [HttpGet("{id:int}")]
        [AuthorizePerm("referral", CrudType.View)]
        public async Task<ActionResult<ReferredRes>> Get([FromRoute] int id)
        {
            var result = await _referredSvc.GetByIdAsync(id);
            return RaldezaStatus<ReferredRes>(result);
        }

        [HttpPost]
        [AuthorizePerm("referral", CrudType.Create)]
        public async Task<ActionResult<ReferredRes>> Create([FromBody] ReferredReq dto)
        {
            var result = await _referredSvc.AddAsync(dto);
            
            return  RaldezaStatus<ReferredRes>(result);
        }

        /// <summary>
        /// The route id selects the record to change and is passed to UpdateAsync together with the
        /// body DTO.
        /// </summary>
        [HttpPut("{id:int}")]
        [AuthorizePerm("referral", CrudType.Edit)]
        public async Task<ActionResult<ReferredRes>> Edit([FromRoute] int id,[FromBody] ReferredReq dto)
        {
            var result = await _referredSvc.UpdateAsync(id, dto);
            return RaldezaStatus<ReferredRes>(result);
        }
        
        /// <summary>
        /// Like the other controllers' deletes, this returns a plain ActionResult, so the
        /// non-generic RaldezaStatus overload is used.
        /// </summary>
        [HttpDelete("{id:int}")]
        [AuthorizePerm("referral", CrudType.Delete)]
        public async Task<ActionResult> Delete([FromRoute] int id)
        {
            var result = await _referredSvc.RemoveAsync(id);
            return RaldezaStatus(result);
        }
    }
}

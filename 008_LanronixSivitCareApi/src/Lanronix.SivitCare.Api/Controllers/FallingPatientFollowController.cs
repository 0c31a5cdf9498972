/*
 * Manages follow-up records for falling patients. It lists them by pre-registration id and
 * creates, reads, edits and deletes single records by id. Every call is delegated to
 * IFallingPatientFollowSvc, and each result becomes a response through RaldezaStatus.
 */
using System;
using System.Collections.Generic;
using System.Threading.Tasks;
using Lanronix.SivitCare.Api.Model.Dto.Request;
using Lanronix.SivitCare.Api.Model.Dto.Response;
using Lanronix.SivitCare.Api.Services.Contracts;
using LanroNix.AspNetCore.Hbys.Controllers;
using LanroNix.Model.Dto;
using Microsoft.AspNetCore.Mvc;

namespace Lanronix.SivitCare.Api.Controllers
{
    public class FallingPatientFollowController : HbysAuthorizedController
    {
        private readonly IFallingPatientFollowSvc _fallingPatientFollowSvc;

        /// <summary>
        /// The service arrives by constructor injection and is the controller's only dependency.
        /// </summary>
        public FallingPatientFollowController(IFallingPatientFollowSvc fallingPatientFollowSvc)
        {
            _fallingPatientFollowSvc = fallingPatientFollowSvc;
        }

        /// <summary>
        /// This list is keyed by preRegisterId, whereas the fall-risk scale list uses a protocol
        /// number and the precaution list uses a query filter.
        /// </summary>
        [HttpGet("all/{preRegisterId:int}")]
        public async Task<ActionResult<IEnumerable<FallingPatientFollowRes>>> GetAll([FromRoute] int preRegisterId)
        {
            var res = await _fallingPatientFollowSvc.GetAllAsync(preRegisterId);
            return RaldezaStatus(res);
        }

        [HttpGet("{id:int}")]
        public async Task<ActionResult<FallingPatientFollowRes>> Get([FromRoute] int id)
        {
            var res = await _fallingPatientFollowSvc.GetByIdAsync(id);
            return RaldezaStatus(res);
        }

        [HttpPost]
        public async Task<ActionResult<FallingPatientFollowRes>> Create([FromBody] FallingPatientFollowReq dto)
        {
            var res = await _fallingPatientFollowSvc.AddAsync(dto);
            return RaldezaStatus(res);
        }

        /// <summary>
        /// The record to update is named by the route id, which is passed to UpdateAsync separately
        /// from the body.
        /// </summary>
        [HttpPut("{id:int}")]
        public async Task<ActionResult<FallingPatientFollowRes>> Edit([FromRoute] int id, [FromBody] FallingPatientFollowReq dto)
        {
            var res = await _fallingPatientFollowSvc.UpdateAsync(id, dto);
            return RaldezaStatus(res);
        }

        [HttpDelete("{id:int}")]
        public async Task<ActionResult> Delete([FromRoute] int id)
        {
            var res = await _fallingPatientFollowSvc.RemoveAsync(id);
            return RaldezaStatus(res);
        }
    }
}

/*
 * Serves a patient's anamnesis records over HTTP: listing them by patient id and updating
 * anamnesis info from a request body. Both calls go straight to IAnamnesisSvc, and the result is
 * handed to RaldezaStatus. Each action carries an AuthorizePerm attribute keyed "anamnesis", with
 * View for reading and Edit for the update.
 */
using Lanronix.SivitCare.Api.Middleware.Permission.Attributes;
using Lanronix.SivitCare.Api.Middleware.Permission.Enums;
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
    public class AnamnesisController : HbysAuthorizedController
    {
        private readonly IAnamnesisSvc _anamnesisSvc;

        public AnamnesisController(IAnamnesisSvc anamnesisSvc)
        {
            _anamnesisSvc = anamnesisSvc;
        }

        [HttpGet("[action]/{patientId:int}")]
        [AuthorizePerm("anamnesis", CrudType.View)]
        public async Task<ActionResult<IEnumerable<AnamnesisRes>>> GetAll([FromRoute] int patientId)
        {
            StatusDto<IEnumerable<AnamnesisRes>> res = await _anamnesisSvc.GetAllAsync(patientId);
            return RaldezaStatus(res);
        }

        /// <summary>
        /// No route id is used here; the whole AnamnesisReq body goes to AnamnesisInfoUpdate.
        /// </summary>
        [HttpPut("[action]")]
        [AuthorizePerm("anamnesis", CrudType.Edit)]
        public async Task<ActionResult> UpdateInfo([FromBody] AnamnesisReq dto)
        {
            StatusDto res = await _anamnesisSvc.AnamnesisInfoUpdate(dto);
            return RaldezaStatus(res);
        }
    }
}

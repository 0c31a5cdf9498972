/*
 * Serves dashboard figures keyed by protocol number: an eGFR value, intake and output for a given
 * date, and the latest doctor and nurse notes. Each comes from one IDashboardSvc call and is
 * returned through RaldezaStatus.
 */
using System;
using System.Threading.Tasks;
using Lanronix.SivitCare.Api.Model.Dto;
using Lanronix.SivitCare.Api.Model.Dto.Request;
using Lanronix.SivitCare.Api.Model.Dto.Response;
using Lanronix.SivitCare.Api.Services.Contracts;
using LanroNix.AspNetCore.Hbys.Controllers;
using Microsoft.AspNetCore.Authorization;
using Microsoft.AspNetCore.Http;
using Microsoft.AspNetCore.Mvc;

namespace Lanronix.SivitCare.Api.Controllers
{
    public class DashboardController : HbysAuthorizedController
    {
        private readonly IDashboardSvc _dashboardSvc;
        public DashboardController(IDashboardSvc dashboardSvc)
        {
            _dashboardSvc = dashboardSvc;
        }

        /// <summary>
        /// This template has no int constraint, so a non-numeric protocolNo still matches the route
        /// and fails at model binding instead. Obsolete only raises compiler warnings for code that
        /// calls the method; HTTP clients see no change.
        /// </summary>
        [HttpGet("egfr/{protocolNo}")]
        [Obsolete("Use Score Controller - Gfr Calculate instead")]
        public async Task<ActionResult<double>> GetEgfr([FromRoute] int protocolNo)
        {
            var result = await _dashboardSvc.EgfrAsync(protocolNo);
            return RaldezaStatus(result);
        }

        /// <summary>
        /// Takes the protocol number and date in one POST body and unpacks them into the two
        /// arguments of IntakeOutputAsync.
        /// </summary>
        [HttpPost("intakeoutput")]
        public async Task<ActionResult<IntakeOutputRes>> GetIntakeOutput([FromBody] IntakeOutputReq data)
        {
            var result = await _dashboardSvc.IntakeOutputAsync(data.ProtocolNo, data.Date);
            return RaldezaStatus(result);
        }

        [HttpGet("lastnote/{protocolNo:int}")]
        public async Task<ActionResult<DoctorAndNurseLastNoteDto>> GetDoctorAndNurseLastNote([FromRoute] int protocolNo)
        {
            var result = await this._dashboardSvc.DoctorAndNurseLastNote(protocolNo);
            return RaldezaStatus(result);
        }

    }
}

/*
 * Handles nurse shift handovers over HTTP: listing them for a date range, picking up a shift with
 * a note, running a delivery check for a polserAlt value, adding a handover and deleting one. One
 * INurseShiftHandover instance comes through the constructor. Each action makes one awaited call
 * on it and returns RaldezaStatus of the result.
 */
using LanroNix.AspNetCore.Hbys.Controllers;
using Lanronix.SivitCare.Api.Model.Dto;
using Lanronix.SivitCare.Api.Model.Dto.Request;
using Lanronix.SivitCare.Api.Model.Dto.Response;
using Lanronix.SivitCare.Api.Services;
using LanroNix.Model.Dto;
using Microsoft.AspNetCore.Mvc;

namespace Lanronix.SivitCare.Api.Controllers
{
    public class NurseShiftHandoverController : HbysAuthorizedController
    {
        /// <summary>
        /// This field is set only in the constructor and is shared by every action.
        /// </summary>
        private Services.Contracts.INurseShiftHandover _nurseShiftHandoverSvc;

        public NurseShiftHandoverController(Services.Contracts.INurseShiftHandover nurseShiftHandoverSvc)
        {
            _nurseShiftHandoverSvc = nurseShiftHandoverSvc;
        }

        /// <summary>
        /// ASP.NET Core replaces [action] with the method name, so this answers GET GetAll, with
        /// StartDate and EndDate read from the query string.
        /// </summary>
        [HttpGet("[action]")]
        public async Task<ActionResult<IEnumerable<NurseShiftHandoverRes>>> GetAll([FromQuery] DateFilterDto request)
        {
            // The ?. operators pass null for both dates if no filter object is bound. What null
            // bounds mean is decided by GetNurseShifts.
            var result = await _nurseShiftHandoverSvc.GetNurseShifts(request?.StartDate, request?.EndDate);
            return RaldezaStatus(result);
        }

        [HttpPost("[action]")]
        public async Task<ActionResult<bool>> NurseShiftPickup([FromBody] NurseShiftPickupReq request)
        {
            // Only Id and Note from the body reach the service.
            var result = await _nurseShiftHandoverSvc.NurseShiftPickup(request.Id, request.Note);
            return RaldezaStatus(result);
        }

        /// <summary>
        /// Unlike Delete, this template puts no :int constraint on polserAlt. Routing therefore
        /// matches any segment and leaves the conversion to model binding.
        /// </summary>
        [HttpGet("[action]/{polserAlt}")]
        public async Task<ActionResult<bool>> NurseShiftDeliveryControl([FromRoute] int polserAlt)
        {
            var result = await _nurseShiftHandoverSvc.NurseShiftDeliveryControl(polserAlt);
            return RaldezaStatus(result);
        }

        [HttpPost("[action]")]
        public async Task<ActionResult<StatusDto<NurseShiftHandoverRes>>> Add([FromBody] NurseShiftHandoverReq request)
        {
            var result = await _nurseShiftHandoverSvc.AddAsync(request);
            return RaldezaStatus(result);
        }

        [HttpDelete("[action]/{id:int}")]
        public async Task<ActionResult<StatusDto<GozDegerlendirmeRes>>> Delete(int id)
        {
            var result = await _nurseShiftHandoverSvc.DeleteAsync(id);
            return RaldezaStatus(result);
        }
    }
}

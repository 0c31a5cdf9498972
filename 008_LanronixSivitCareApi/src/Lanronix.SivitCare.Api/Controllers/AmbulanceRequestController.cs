/*
 * Exposes ambulance request operations over HTTP for one patient's requests and their transfer
 * items: listing, adding, updating and deleting requests, validating and checking a submission,
 * and sending or cancelling a notification. Every action makes one awaited call to the injected
 * IAmbulanceSvc with its route or body values and hands the resulting status object to
 * RaldezaStatus. Rules, storage and outside calls therefore sit behind the service, and the
 * controller holds no state beyond that one reference.
 */
using Lanronix.SivitCare.Api.Model.Dto.Request;
using Lanronix.SivitCare.Api.Model.Dto.Response;
using Lanronix.SivitCare.Api.Services.Contracts;
using Lanronix.SivitCare.Api.UssWcf.ServiceReference;
using LanroNix.AspNetCore.Controllers;
using LanroNix.AspNetCore.Hbys.Controllers;
using LanroNix.Model.Dto;
using Microsoft.AspNetCore.Http;
using Microsoft.AspNetCore.Mvc;

namespace Lanronix.SivitCare.Api.Controllers
{
    public class AmbulanceRequestController : HbysAuthorizedController
    {
        /// <summary>
        /// Constructor-injected service through which every action in this controller runs.
        /// </summary>
        private readonly IAmbulanceSvc _ambulanceSvc;

        public AmbulanceRequestController(IAmbulanceSvc ambulanceSvc)
        {
            _ambulanceSvc = ambulanceSvc;
        }

        /// <summary>
        /// The [action] token becomes the method name. The :int constraint means a non-numeric
        /// patient id does not match this route at all.
        /// </summary>
        [HttpGet("[action]/{patientId:int}")]
        public async Task<ActionResult<IEnumerable<AmbulanceRes>>> GetAll(int patientId)
        {
            StatusDto<IEnumerable<AmbulanceRes>> res = await _ambulanceSvc.GetAllByPatientId(patientId);
            return RaldezaStatus(res);
        }

        [HttpGet("[action]/{ambulanceRequestId:int}")]
        public async Task<ActionResult<StatusDto<AmbulanceSubmissionValidationRes>>> AmbulanceSubmissionValidate(int ambulanceRequestId)
        {
            StatusDto<AmbulanceSubmissionValidationRes> res = await _ambulanceSvc.AmbulanceSubmissionValidate(ambulanceRequestId);
            return RaldezaStatus(res);
        }

        [HttpGet("[action]/{ambulanceRequestId:int}")]
        public async Task<ActionResult<StatusDto<bool>>> IsAmbulanceSubmissionCompleted(int ambulanceRequestId)
        {
            StatusDto<bool> res = await _ambulanceSvc.IsAmbulanceSubmissionCompleted(ambulanceRequestId);
            return RaldezaStatus(res);
        }

        [HttpPost("[action]")]
        public async Task<ActionResult<StatusDto<AmbulanceRes>>> Add([FromBody] AmbulanceReq request)
        {
            StatusDto<AmbulanceRes> res = await _ambulanceSvc.AddAsync(request);
            return RaldezaStatus(res);
        }

        /// <summary>
        /// Only the request id is posted, with no body. The response wraps the USSPaketKayitCevap
        /// type from the UssWcf service reference namespace, as returned by NotifyAmbulance.
        /// </summary>
        [HttpPost("[action]/{ambulanceRequestId:int}")]
        public async Task<ActionResult<StatusDto<USSPaketKayitCevap>>> NotifyAmbulance(int ambulanceRequestId)
        {
            StatusDto<USSPaketKayitCevap> res = await _ambulanceSvc.NotifyAmbulance(ambulanceRequestId);
            return RaldezaStatus(res);
        }

        [HttpPost("[action]/{ambulanceRequestId:int}")]
        public async Task<ActionResult<StatusDto<string>>> CancelAmbulanceNotification(int ambulanceRequestId)
        {
            StatusDto<string> res = await _ambulanceSvc.CancelAmbulanceNotification(ambulanceRequestId);
            return RaldezaStatus(res);
        }

        /// <summary>
        /// The id comes from the route and the new values from the body, and both reach UpdateAsync
        /// as separate arguments.
        /// </summary>
        [HttpPut("[action]/{id:int}")]
        public async Task<ActionResult<StatusDto<AmbulanceRes>>> Update([FromRoute] int id, [FromBody] AmbulanceReq request)
        {
            StatusDto<AmbulanceRes> res = await _ambulanceSvc.UpdateAsync(id, request);
            return RaldezaStatus(res);
        }

        [HttpDelete("[action]/{id:int}")]
        public async Task<ActionResult<StatusDto<AmbulanceRes>>> Delete(int id)
        {
            // RemoveAsync yields a non-generic StatusDto, so no AmbulanceRes payload is passed to
            // RaldezaStatus here.
            StatusDto res = await _ambulanceSvc.RemoveAsync(id);
            return RaldezaStatus(res);
        }

        /// <summary>
        /// Transfer items are read by the ambulance request id, while AddTransferItem takes
        /// everything from its body.
        /// </summary>
        [HttpGet("[action]/{ambulanceRequestId:int}")]
        public async Task<ActionResult<IEnumerable<SevkBilgileriUssMlzRes>>> GetTransferItemsById(int ambulanceRequestId)
        {
            StatusDto<IEnumerable<SevkBilgileriUssMlzRes>> res = await _ambulanceSvc.GetTransferItems(ambulanceRequestId);
            return RaldezaStatus(res);

        }

        [HttpPost("[action]")]
        public async Task<ActionResult<StatusDto<SevkBilgileriUssMlzRes>>> AddTransferItem([FromBody] SevkBilgileriUssMlzReq request)
        {
            StatusDto<SevkBilgileriUssMlzRes> res = await _ambulanceSvc.CreateTransferItem(request);

            return RaldezaStatus(res);
        }

        /// <summary>
        /// The route value named id is passed unchanged to DeleteTransferItem.
        /// </summary>
        [HttpDelete("[action]/{id:int}")]
        public async Task<ActionResult<StatusDto<SevkBilgileriUssMlzRes>>> DeleteTransferItem(int id)
        {
            StatusDto<SevkBilgileriUssMlzRes> res = await _ambulanceSvc.DeleteTransferItem(id);

            return RaldezaStatus(res);
        }
    }
}

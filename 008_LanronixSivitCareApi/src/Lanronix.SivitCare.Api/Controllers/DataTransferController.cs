/*
 * Accepts device data pushed in by POST (vitals, lab results and alarms) and lists transfer
 * devices by GET. Each action makes one awaited IDataTransferSvc call and passes its result
 * through RaldezaStatus.
 */
using System.Collections.Generic;
using System.Threading.Tasks;
using Lanronix.SivitCare.Api.Model.Dto.Request;
using Lanronix.SivitCare.Api.Model.Dto.Response;
using Lanronix.SivitCare.Api.Services.Contracts;
using LanroNix.AspNetCore.Hbys.Controllers;
using Microsoft.AspNetCore.Authorization;
using Microsoft.AspNetCore.Mvc;

namespace Lanronix.SivitCare.Api.Controllers
{
    public class DataTransferController : HbysAuthorizedController
    {
        private readonly IDataTransferSvc _dataTransferSvc;
        public DataTransferController(IDataTransferSvc dataTransferSvc)
        {
            _dataTransferSvc = dataTransferSvc;
        }

        /// <summary>
        /// value has no binding attribute and no route slot, so it is read from the query string,
        /// as in device?value=abc, and arrives as null when absent.
        /// </summary>
        [HttpGet("device")]
        public async Task<ActionResult<IEnumerable<TransferDeviceVitalRes>>> GetDevices(string value)
        {
            var result = await _dataTransferSvc.DeviceAllAsync(value);
            return RaldezaStatus(result);
        }

        /// <summary>
        /// The write actions return a bare ActionResult, so whatever status or body comes back is
        /// decided by RaldezaStatus.
        /// </summary>
        [HttpPost("vital")]
        public async Task<ActionResult> SetVital([FromBody] VitalTransferReq vitalTransfer)
        {
            var result = await _dataTransferSvc.SetVitalAsync(vitalTransfer);
            return RaldezaStatus(result);
        }

        [HttpPost("labresult")]
        public async Task<ActionResult> SetLabResult([FromBody] VitalLabResultReq dto)
        {
            var result = await _dataTransferSvc.SetLabResultAsync(dto);
            return RaldezaStatus(result);
        }

        [HttpPost("alarm")]
        public async Task<ActionResult> SetAlarms([FromBody] DeviceAlarmReq alarm)
        {
            var result = await _dataTransferSvc.SetAlarmAsync(alarm);
            return RaldezaStatus(result);
        }
    }
}

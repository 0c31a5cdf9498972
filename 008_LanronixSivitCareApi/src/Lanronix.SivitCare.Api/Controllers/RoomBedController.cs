/*
 * Serves room and bed listings and manages which devices are linked to beds. Each action is a thin
 * pass-through: it binds route, query or body values, calls one IRoomBedSvc method with them,
 * awaits it and returns the outcome through RaldezaStatus. Nothing is kept between requests beyond
 * the injected service.
 */
using Lanronix.SivitCare.Api.Model.Dto;
using Lanronix.SivitCare.Api.Model.Dto.Request;
using Lanronix.SivitCare.Api.Services.Contracts;
using Lanronix.SivitCare.Ef.Entities.Enums;
using LanroNix.AspNetCore.Hbys.Controllers;
using LanroNix.Model.Dto;
using Microsoft.AspNetCore.Mvc;

namespace Lanronix.SivitCare.Api.Controllers
{
    public class RoomBedController : HbysAuthorizedController
    {
        private readonly IRoomBedSvc _roomBedSvc;

        public RoomBedController(IRoomBedSvc roomBedSvc)
        {
            _roomBedSvc = roomBedSvc;
        }

        /// <summary>
        /// roomStatus is optional; when the query string omits it, null reaches GetAllAsync.
        /// </summary>
        [HttpGet("all")]
        public async Task<ActionResult<IEnumerable<RoomBedDto>>> GetAll([FromQuery] RoomStatus? roomStatus)
        {
            var res = await _roomBedSvc.GetAllAsync(roomStatus);
            return RaldezaStatus(res);
        }
        
        [HttpGet("detailinfo")]
        public async Task<ActionResult<IEnumerable<RoomBedDetailInfoDto>>> GetDetailInfo()
        {
            var res = await _roomBedSvc.GetDetailInfoAsync();
            return RaldezaStatus(res);
        }
        /// <summary>
        /// Only PatientId and SerialNo are taken from the body and sent on; the request object
        /// itself never reaches the service.
        /// </summary>
        [HttpPost("matchdevicewithbed")]
        public async Task<ActionResult> DeviceMatch([FromBody] DeviceBedReq req)
        {
            var res = await _roomBedSvc.DeviceMatchAsync(req.PatientId, req.SerialNo);
            return RaldezaStatus(res);
        }
        /// <summary>
        /// Unlike the other actions, the declared result wraps the bed id in StatusDto&lt;int&gt;,
        /// and the serial number is an unconstrained string segment.
        /// </summary>
        [HttpGet("bedid/{serialNo}")]
        public async Task<ActionResult<StatusDto<int>>> GetDeviceBedId([FromRoute] string serialNo)
        {
            var res = await _roomBedSvc.GetDeviceBedIdAsync(serialNo);
            return RaldezaStatus(res);
        }
        /// <summary>
        /// Both the id and the new RoomStatus come from the path, e.g. PUT status/7/{roomStatus};
        /// the :int constraint applies only to id.
        /// </summary>
        [HttpPut("status/{id:int}/{roomStatus}")]
        public async Task<ActionResult> EditStatus(
            [FromRoute] int id,
            [FromRoute] RoomStatus roomStatus)
        {
            var res = await _roomBedSvc.UpdateStatus(id, roomStatus);
            return RaldezaStatus(res);
        }

        /// <summary>
        /// visitId is a non-nullable int from the query, so a request that omits it binds as 0 and
        /// still calls the service.
        /// </summary>
        [HttpGet("devices")]
        public async Task<ActionResult<IEnumerable<RoomBedDeviceDto>>> GetByVisitId([FromQuery] int visitId)
        {
            var res = await _roomBedSvc.GetByVisitIdAsync(visitId);
            return RaldezaStatus(res);
        }

        /// <summary>
        /// This action posts to the controller's base route. RemoveBedDevice below undoes the same
        /// bed-device pairing, taking both ids from the path.
        /// </summary>
        [HttpPost]
        public async Task<ActionResult> AddBedDevice([FromBody] BedDeviceMatchReq req)
        {
            var res = await _roomBedSvc.AddBedDeviceAsync(req.BedId, req.DeviceId);
            return RaldezaStatus(res);
        }

        [HttpDelete("match/{bedId:int}/{deviceId:int}")]
        public async Task<ActionResult> RemoveBedDevice([FromRoute] int bedId, [FromRoute] int deviceId)
        {
            var res = await _roomBedSvc.RemoveBedDeviceAsync(bedId, deviceId);
            return RaldezaStatus(res);
        }
        
    }
}

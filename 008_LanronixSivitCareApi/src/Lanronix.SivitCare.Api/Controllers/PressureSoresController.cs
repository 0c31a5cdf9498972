/*
 * Serves HTTP endpoints for pressure sore records, their images and their detail entries. Each
 * action hands its route, query, form or body input straight to the injected pressure sores
 * service and passes the result through RaldezaStatus. Records, images and details each get list,
 * single-item, create, edit and delete routes, plus an area list and an assessment-note add.
 * Access is set per action by AuthorizePerm: the key "pressuresores" with the CrudType that
 * matches the HTTP verb, except the assessment note ("pressuresorescare") and the area list
 * (none).
 */
using Lanronix.SivitCare.Api.Middleware.Permission.Attributes;
using Lanronix.SivitCare.Api.Middleware.Permission.Enums;
using Lanronix.SivitCare.Api.Model.Dto.Request;
using Lanronix.SivitCare.Api.Model.Dto.Response;
using Lanronix.SivitCare.Api.Services.Contracts;
using LanroNix.AspNetCore.Controllers;
using LanroNix.AspNetCore.Hbys.Controllers;
using LanroNix.Model.Dto;
using Microsoft.AspNetCore.Mvc;

namespace Lanronix.SivitCare.Api.Controllers
{
    public class PressureSoresController : HbysAuthorizedController
    {
        private readonly IPressureSoresSvc _pressureSoresSvc;

        public PressureSoresController(IPressureSoresSvc pressureSoresSvc)
        {
            _pressureSoresSvc = pressureSoresSvc;
        }

        /// <summary>
        /// The :int constraint means a non-numeric protocol number matches no route and gives 404
        /// instead of reaching this action.
        /// </summary>
        [HttpGet("all/{protocolNo:int}")]
        [AuthorizePerm("pressuresores", CrudType.View)]
        public async Task<ActionResult<IEnumerable<PressureSoresRes>>> GetAll([FromRoute] int protocolNo)
        {
            var res = await _pressureSoresSvc.GetAllAsync(protocolNo);
            return RaldezaStatus(res);
        }

        [HttpGet("{id:int}")]
        [AuthorizePerm("pressuresores", CrudType.View)]
        public async Task<ActionResult<PressureSoresRes>> Get([FromRoute] int id)
        {
            var res = await _pressureSoresSvc.GetByIdAsync(id);
            return RaldezaStatus(res);
        }

        /// <summary>
        /// The body, named res here though it is a request, goes to AddAsync unchanged.
        /// </summary>
        [HttpPost]
        [AuthorizePerm("pressuresores", CrudType.Create)]
        public async Task<ActionResult<PressureSoresRes>> Create([FromBody] PressureSoresReq res)
        {
            var data = await _pressureSoresSvc.AddAsync(res);
            return RaldezaStatus(data);
        }

        /// <summary>
        /// The record is chosen by the route id, not by anything in the body.
        /// </summary>
        [HttpPut("{id:int}")]
        [AuthorizePerm("pressuresores", CrudType.Edit)]
        public async Task<ActionResult<PressureSoresRes>> Edit([FromRoute] int id, [FromBody] PressureSoresReq res)
        {
            var data = await _pressureSoresSvc.UpdateAsync(id, res);
            return RaldezaStatus(data);
        }

        [HttpDelete("{id:int}")]
        [AuthorizePerm("pressuresores", CrudType.Delete)]
        public async Task<ActionResult> Delete([FromRoute] int id)
        {
            var data = await _pressureSoresSvc.RemoveAsync(id);
            return RaldezaStatus(data);
        }
        
        /// <summary>
        /// This is the only action without AuthorizePerm, so nothing beyond
        /// HbysAuthorizedController gates it. It takes no input.
        /// </summary>
        [HttpGet("area")]
        public async Task<ActionResult<IEnumerable<AreaRes>>> GetAreas()
        {
            var data = await _pressureSoresSvc.GetAreas();
            return RaldezaStatus(data);
        }

        /// <summary>
        /// Images of one sore are listed by the pressureSoreId query value, while image/{id} picks
        /// a single image by its own id.
        /// </summary>
        [HttpGet("image")]
        [AuthorizePerm("pressuresores", CrudType.View)]
        public async Task<ActionResult<IEnumerable<PressureSoreImageRes>>> GetImage([FromQuery] int pressureSoreId)
        {
            var data = await _pressureSoresSvc.GetImageAsync(pressureSoreId);
            return RaldezaStatus(data);
        }

        [HttpGet("image/{id:int}")]
        [AuthorizePerm("pressuresores", CrudType.View)]
        public async Task<ActionResult<PressureSoreImageRes>> GetImageById([FromRoute] int id)
        {
            var data = await _pressureSoresSvc.GetImageByIdAsync(id);
            return RaldezaStatus(data);
        }

        /// <summary>
        /// Caps the whole multipart body, files plus form fields, at 5,120,000 bytes, so larger
        /// uploads are rejected before AddImagesAsync runs.
        /// </summary>
        [HttpPost("image")]
        [AuthorizePerm("pressuresores", CrudType.Create)]
        [RequestSizeLimit(5_120_000)]
        public async Task<ActionResult> CreateImage([FromForm] CreatePressureSoreImageReq res)
        {
            var data = await _pressureSoresSvc.AddImagesAsync(res);
            return RaldezaStatus(data);
        }

        /// <summary>
        /// Same 5,120,000-byte cap as creation. The image id comes from the route and the
        /// replacement data from the form.
        /// </summary>
        [HttpPut("image/{id:int}")]
        [AuthorizePerm("pressuresores", CrudType.Edit)]
        [RequestSizeLimit(5_120_000)]
        public async Task<ActionResult> EditImage([FromRoute] int id, [FromForm] UpdatePressureSoreImageReq res)
        {
            var data = await _pressureSoresSvc.UpdateImagesAsync(id, res);
            return RaldezaStatus(data);
        }

        [HttpDelete("image/{id:int}")]
        [AuthorizePerm("pressuresores", CrudType.Delete)]
        public async Task<ActionResult> DeleteImage([FromRoute] int id)
        {
            var data = await _pressureSoresSvc.RemoveImagesAsync(id);
            return RaldezaStatus(data);
        }

        /// <summary>
        /// Details follow the image pattern: the list is filtered by the pressureSoreId query, and
        /// single entries are addressed by their own id.
        /// </summary>
        [HttpGet("detail")]
        [AuthorizePerm("pressuresores", CrudType.View)]
        public async Task<ActionResult<IEnumerable<PressureSoreDetailRes>>> GetDetail([FromQuery] int pressureSoreId)
        {
            var res = await _pressureSoresSvc.GetDetailAsync(pressureSoreId);
            return RaldezaStatus(res);
        }

        [HttpGet("detail/{id:int}")]
        [AuthorizePerm("pressuresores", CrudType.View)]
        public async Task<ActionResult<PressureSoreDetailRes>> GetDetailById([FromRoute] int id)
        {
            var res = await _pressureSoresSvc.GetDetailByIdAsync(id);
            return RaldezaStatus(res);
        }

        [HttpPost("detail")]
        [AuthorizePerm("pressuresores", CrudType.Create)]
        public async Task<ActionResult> CreateDetail([FromBody] PressureSoreDetailReq res)
        {
            var data = await _pressureSoresSvc.AddDetailAsync(res);
            return RaldezaStatus(data);
        }

        /// <summary>
        /// Uses the separate pressuresorescare key, so this permission is granted apart from Create
        /// on pressuresores. No route id is given, so the body alone must identify the target
        /// detail.
        /// </summary>
        [HttpPost("assessmentnote")]
        [AuthorizePerm("pressuresorescare", CrudType.Create)]
        public async Task<ActionResult> AddAssessmentNote([FromBody] PressureSoreAssessmentNoteReq req)
        {
            var data = await _pressureSoresSvc.AddAssessmentNoteToDetailAsync(req);
            return RaldezaStatus(data);
        }

        [HttpPut("detail/{id:int}")]
        [AuthorizePerm("pressuresores", CrudType.Edit)]
        public async Task<ActionResult> EditDetail([FromRoute] int id, [FromBody] PressureSoreDetailReq res)
        {
            var data = await _pressureSoresSvc.UpdateDetailAsync(id, res);
            return RaldezaStatus(data);
        }

        [HttpDelete("detail/{id:int}")]
        [AuthorizePerm("pressuresores", CrudType.Delete)]
        public async Task<ActionResult> RemoveDetail([FromRoute] int id)
        {
            var data = await _pressureSoresSvc.RemoveDetailAsync(id);
            return RaldezaStatus(data);
        }
    }
}

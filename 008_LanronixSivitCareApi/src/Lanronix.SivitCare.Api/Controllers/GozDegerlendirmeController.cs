/*
 * Provides list, add, update and delete endpoints for GozDegerlendirme records, each awaiting one
 * call on the injected service and passing the returned StatusDto to RaldezaStatus. Records are
 * listed by preRegisterId and changed or deleted by record id, and add and update take a
 * GozDegerlendirmeReq body.
 */
using Lanronix.SivitCare.Api.Model.Dto.Request;
using Lanronix.SivitCare.Api.Model.Dto.Response;
using Lanronix.SivitCare.Api.Services.Contracts;
using LanroNix.AspNetCore.Hbys.Controllers;
using LanroNix.Model.Dto;
using Microsoft.AspNetCore.Mvc;

namespace Lanronix.SivitCare.Api.Controllers
{
    public class GozDegerlendirmeController : HbysAuthorizedController
    {
        private readonly IGozDegerlendirmeSvc _gozDegerlendirmeSvc;

        public GozDegerlendirmeController(IGozDegerlendirmeSvc gozDegerlendirmeSvc)
        {
            _gozDegerlendirmeSvc = gozDegerlendirmeSvc;
        }

        /// <summary>
        /// The [action] token becomes the method name, and the :int constraint makes a non-integer
        /// segment fail to match the route rather than reach binding; preRegisterId binds from the
        /// route because its name matches the template.
        /// </summary>
        [HttpGet("[action]/{preRegisterId:int}")]
        public async Task<ActionResult<IEnumerable<GozDegerlendirmeRes>>> GetAll(int preRegisterId)
        {
            StatusDto<IEnumerable<GozDegerlendirmeRes>> resultList =
                await _gozDegerlendirmeSvc.GetAllByPreRegisterId(preRegisterId);

            return RaldezaStatus(resultList);
        }

        [HttpPost("[action]")]
        public async Task<ActionResult<StatusDto<GozDegerlendirmeRes>>> Add([FromBody] GozDegerlendirmeReq request)
        {
            StatusDto<GozDegerlendirmeRes> result = await _gozDegerlendirmeSvc.AddAsync(request);
            return RaldezaStatus(result);
        }

        [HttpPut("[action]/{id:int}")]
        public async Task<ActionResult<StatusDto<GozDegerlendirmeRes>>> Update([FromRoute] int id,
            [FromBody] GozDegerlendirmeReq request)
        {
            StatusDto<GozDegerlendirmeRes> result = await _gozDegerlendirmeSvc.UpdateAsync(id, request);
            return RaldezaStatus(result);
        }

        [HttpDelete("[action]/{id:int}")]
        public async Task<ActionResult<StatusDto<GozDegerlendirmeRes>>> Delete(int id)
        {
            StatusDto result = await _gozDegerlendirmeSvc.DeleteAsync(id);
            return RaldezaStatus(result);
        }
    }
}

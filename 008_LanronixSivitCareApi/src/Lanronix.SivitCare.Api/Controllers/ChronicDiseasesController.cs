/*
 * Returns a patient's chronic diseases as ChronicDiseaseDto items, fetched by one call to
 * IChronicDiseasesSvc and handed to RaldezaStatus.
 */
using Lanronix.SivitCare.Api.Model.Dto;
using Lanronix.SivitCare.Api.Services.Contracts;
using LanroNix.AspNetCore.Controllers;
using LanroNix.AspNetCore.Hbys.Controllers;
using LanroNix.Model.Dto;
using Microsoft.AspNetCore.Http;
using Microsoft.AspNetCore.Mvc;

namespace Lanronix.SivitCare.Api.Controllers
{
    public class ChronicDiseasesController : HbysAuthorizedController
    {
        private readonly IChronicDiseasesSvc _chronicDiseasesSvc;

        public ChronicDiseasesController(IChronicDiseasesSvc chronicDiseasesSvc)
        {
            _chronicDiseasesSvc = chronicDiseasesSvc;
        }

        /// <summary>
        /// This route has no :int constraint, so any segment matches and the conversion to int
        /// happens during model binding. The ProducesResponseType attributes only describe 200, 204
        /// and 401 for API documentation and do not produce those codes.
        /// </summary>
        [HttpGet("all/{patientId}")]
        [ProducesResponseType(StatusCodes.Status200OK)]
        [ProducesResponseType(StatusCodes.Status204NoContent)]
        [ProducesResponseType(StatusCodes.Status401Unauthorized)]
        public async Task<ActionResult<IEnumerable<ChronicDiseaseDto>>> GetAll([FromRoute] int patientId)
        {
            StatusDto<IEnumerable<ChronicDiseaseDto>> res = await _chronicDiseasesSvc.GetAll(patientId);
            return RaldezaStatus(res);
        }
    }
}

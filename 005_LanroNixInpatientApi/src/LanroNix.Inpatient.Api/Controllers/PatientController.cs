/*
 * Exposes patient endpoints that each forward the route id to IPatientSvc and turn its StatusDto
 * result into an HTTP response through RaldezaStatus. The photo endpoint is the one action that
 * may skip that helper and return the image bytes directly.
 */
using LanroNix.AspNetCore.Hbys.Attributes;
using LanroNix.AspNetCore.Hbys.Controllers;
using LanroNix.Inpatient.Api.Services.Contracts;
using LanroNix.Inpatient.Ef.Entities;
using LanroNix.Model.Dto;
using Microsoft.AspNetCore.Mvc;
using Microsoft.Extensions.Logging;

namespace LanroNix.Inpatient.Api.Controllers
{
    [HbysDontCheckModulePermissions]
    public class PatientController : HbysAuthorizedController
    {
        private readonly ILogger<PatientController> _logger;
        private readonly IPatientSvc _patientSvc;

        public PatientController(ILogger<PatientController> logger, IPatientSvc patientSvc)
        {
            _logger = logger;
            _patientSvc = patientSvc;
        }

        [HttpGet("{id}")]
        public async Task<ActionResult<KimlikBilgileri>> Get(int id)
        {
            var result = await _patientSvc.GetByIdAsync(id);
            return RaldezaStatus(result);
        }

        [HttpGet("Photo/{id}")]
        public async Task<ActionResult> GetPhoto([FromRoute] int id)
        {
            var result = await _patientSvc.GetPhotoAsync(id);
            // Only a result code of exactly 200 returns Result as PNG file content; any other
            // code, whether success or failure, goes through RaldezaStatus instead.
            return result.Code != 200 ? RaldezaStatus(result) : new FileContentResult(result.Result, "image/png");
        }
    }
}

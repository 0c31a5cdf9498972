using Lanronix.SivitCare.Api.Model.Dto;
using Lanronix.SivitCare.Api.Services.Contracts;
using LanroNix.AspNetCore.Controllers;
using LanroNix.AspNetCore.Hbys.Controllers;
using LanroNix.Model.Dto;
using Microsoft.AspNetCore.Mvc;

namespace Lanronix.SivitCare.Api.Controllers
{
    /// <summary>
    /// Read-only physician lookups; each action hands the service result unchanged to
    /// RaldezaStatus, so the HTTP status is decided there.
    /// </summary>
    public class PhysicianController : HbysAuthorizedController
    {
        private readonly IPhysicianSvc _physicianSvc;

        public PhysicianController(IPhysicianSvc physicianSvc)
        {
            _physicianSvc = physicianSvc;
        }

        /// <summary>
        /// Hbys ekranınlarda sorgu yapabileceğimz Doktor Id'si ile çekmek için kullandığımız endpoint
        /// </summary>
        [HttpGet("{id:int}")]
        public async Task<ActionResult<PhysicianDto>> Get([FromRoute] int id)
        {
            // Because of the int route constraint, a non-numeric id never reaches this action, and
            // routing answers 404.
            var res = await _physicianSvc.GetByIdAsync(id);
            return RaldezaStatus(res);
        }

        /// <summary>
        /// Hbys ekranınlarda sorgu yapabileceğimz tüm doktorları çekmek için kullandığımız endpoint
        /// </summary>
        [HttpGet("search")]
        public async Task<ActionResult<IEnumerable<PhysicianDto>>> GetBySearch([FromQuery] string key, [FromQuery] int? departmentId)
        {
            // departmentId is null when the query string omits it, and it is passed on as null.
            var res = await _physicianSvc.GetBySearchAsync(key, departmentId);
            return RaldezaStatus(res);
        }
        
        /// <summary>
        /// Hbys ekranınlarda sorgu yapabileceğimz departmanları bilgileriyle birlikte tüm doktorları çekmek için kullandığımız endpoint
        /// </summary>
        [HttpGet("search/detail")]
        public async Task<ActionResult<IEnumerable<PhysicianDepartmentDto>>> GetDetailBySearch([FromQuery] string key)
        {
            var res = await _physicianSvc.GetDetailBySearchAsync(key);
            return RaldezaStatus(res);
        }

        [HttpGet("search/referred")]
        public async Task<ActionResult<IEnumerable<PhysicianDto>>> GetReferringBySearch([FromQuery] string key)
        {
            var res = await _physicianSvc.GetReferringBySearchAsync(key);
            return RaldezaStatus(res);
        }
        
        /// <summary>
        /// Hbys ekranınlarda sorgu yapabileceğimz departmanların konsültasyon doktorlarını çekmek için kullandığımız endpoint
        /// </summary>
        [HttpGet("search/consultation/{departmentId:int}")]
        public async Task<ActionResult<IEnumerable<PhysicianDto>>> GetConsultationBySearch([FromQuery] string key, [FromRoute] int departmentId)
        {
            // The key comes from the query string and the department from the route, so a
            // non-numeric department segment does not match this action.
            var res = await _physicianSvc.GetConsultationPhysiciansBySearchAsync(key, departmentId);
            return RaldezaStatus(res);
        }
    }
}

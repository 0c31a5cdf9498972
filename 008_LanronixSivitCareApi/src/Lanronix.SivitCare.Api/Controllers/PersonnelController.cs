/*
 * Exposes personnel lookup over HTTP: a keyword search and a photo fetch by citizen id. Both pass
 * their input to the injected personnel service and turn its coded result into a response.
 */
using Lanronix.SivitCare.Api.Model.Dto;
using Lanronix.SivitCare.Api.Services.Contracts;
using LanroNix.AspNetCore.Controllers;
using LanroNix.AspNetCore.Hbys.Attributes;
using LanroNix.AspNetCore.Hbys.Controllers;
using LanroNix.Model.Dto;
using Microsoft.AspNetCore.Mvc;
using Microsoft.Net.Http.Headers;

namespace Lanronix.SivitCare.Api.Controllers
{
    [HbysDontCheckModulePermissions]
    public class PersonnelController : HbysAuthorizedController
    {
        private readonly IPersonnelSvc _personnelSvc;
        public PersonnelController(IPersonnelSvc personnelSvc) => _personnelSvc = personnelSvc;
        
        [HttpGet("search")]
        public async Task<ActionResult<IEnumerable<PersonnelDto>>> GetSearch([FromQuery] string key)
        {
            var res = await _personnelSvc.GetSearchAsync(key);
            return RaldezaStatus(res);
        }
        
        /// <summary>
        /// Cached on the client only, for 3600 seconds, so a browser may reuse a photo for an hour
        /// without asking again.
        /// </summary>
        [HttpGet("photo/{citizenId:long}")]
        [ResponseCache(Duration = 3600, Location = ResponseCacheLocation.Client)]
        public async Task<ActionResult> GetPhoto([FromRoute] long citizenId)
        {
            var res = await _personnelSvc.GetPhotoAsync(citizenId);
            // A 200 code sends the raw bytes as image/png, and the ! operator assumes Result is
            // set then; any other code goes through RaldezaStatus.
            return res.Code == StatusCodes.Status200OK 
                ? new FileContentResult(res.Result!, new MediaTypeHeaderValue("image/png"))
                : RaldezaStatus(res);
        }
    }
}

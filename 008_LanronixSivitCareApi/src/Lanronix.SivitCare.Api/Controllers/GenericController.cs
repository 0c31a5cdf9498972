/*
 * Serves the running API's assembly version on a GET version route that callers can reach without
 * authenticating.
 */
using LanroNix.AspNetCore.Hbys.Controllers;
using LanroNix.Model.Dto;
using Microsoft.AspNetCore.Authorization;
using Microsoft.AspNetCore.Mvc;
using System.Reflection;

namespace Lanronix.SivitCare.Api.Controllers
{
    public class GenericController : HbysAuthorizedController
    {
        [AllowAnonymous]
        [HttpGet("version")]
        public ActionResult<VersionDto> GetVersion()
        {
            // The executing assembly is the one holding this controller, so this reports the API
            // build's own version.
            var version = new VersionDto(Assembly.GetExecutingAssembly().GetName().Version);
            return Ok(version);
        }
    }
}

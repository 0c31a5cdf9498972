using System.Collections.Generic;
using System.Threading.Tasks;
using LanroNix.AspNetCore.Hbys.Controllers;
using Lanronix.SivitCare.Api.Model.Dto;
using Lanronix.SivitCare.Api.Model.Dto.Request;
using Lanronix.SivitCare.Api.Model.Dto.Response;
using Lanronix.SivitCare.Api.Services.Contracts;
using Microsoft.AspNetCore.Mvc;


namespace Lanronix.SivitCare.Api.Controllers
{
    /// <summary>
    /// FCM pairing operations
    /// </summary>
    public class FirebaseController : HbysAuthorizedController
    {
        /// <summary>
        /// [action] in each route is replaced by the method name, so renaming a method changes its
        /// URL. Unlike the other controllers, the GET actions here return the DTOs directly without
        /// RaldezaStatus. A null result from the service is therefore written as 204 by the default
        /// output formatter, not as 404, and anything else as 200 with the body.
        /// </summary>
        private readonly IFirebaseSvc _firebaseSvc;

        public FirebaseController(IFirebaseSvc firebaseSvc)
        {
            _firebaseSvc = firebaseSvc;
        }

        /// <summary>
        /// Get all FCM pairings
        /// </summary>
        /// <response code="200">returns FcmPairingDto</response>
        /// <response code="400">Bad request</response>
        /// <response code="401">Unauthorized to access</response>
        /// <response code="404">No records found</response>
        /// <response code="500">The server could not fulfill the request; request information could not be retrieved.</response>
        [HttpGet("[action]")]
        public async Task<List<FcmPairingDto>> GetAllFcmPairings() => await _firebaseSvc.GetAllAsync();

        /// <summary>
        /// Get FCM pairing by user name
        /// </summary>
        /// <param name="userName"></param>
        /// <response code="200">returns FcmPairingDto</response>
        /// <response code="400">Bad request</response>
        /// <response code="401">Unauthorized to access</response>
        /// <response code="404">No records found</response>
        /// <response code="500">The server could not fulfill the request; request information could not be retrieved.</response>
        [HttpGet("[action]/{userName}")]
        public async Task<FcmPairingDto> GetFcmPairingByUserName([FromRoute] string userName) => await _firebaseSvc.GetByUserNameAsync(userName);
        
        /// <summary>
        /// Get all topics by user name
        /// </summary>
        /// <param name="userName">User name is required.</param>
        /// <response code="200">returns GetAllTopicsByUserNameRes</response>
        /// <response code="400">Bad request</response>
        /// <response code="401">Unauthorized to access</response>
        /// <response code="404">No records found</response>
        /// <response code="500">The server could not fulfill the request; request information could not be retrieved.</response>
        [HttpGet("[action]/{userName}")]
        public async Task<GetAllTopicsByUserNameRes> GetAllTopicsByUserName([FromRoute] string userName) => await _firebaseSvc.GetAllTopicsByUserName(userName);
        
        /// <summary>
        /// Create new FCM pairing
        /// </summary>
        /// <param name="request"></param>
        /// <response code="201">Successfully returns without response body</response>
        /// <response code="400">Bad request</response>
        /// <response code="401">Unauthorized to access</response>
        /// <response code="404">No records found</response>
        /// <response code="500">The server could not fulfill the request; request information could not be retrieved.</response>
        [HttpPost("[action]")]
        public async Task<IActionResult> CreateFcmPairing([FromBody] CreateFcmPairingReq request)
        {
            var status = await _firebaseSvc.CreateAsync(request);
            // The status the service returns is cast to its integer code and sent without a body.
            // Whether the caller sees the documented 201 depends only on what CreateAsync returns.
            return StatusCode((int)status);
        }
        
        /// <summary>
        /// Update FCM pairing
        /// </summary>
        /// <param name="request"></param>
        /// <response code="204">Successfully returns without response body</response>
        /// <response code="400">Bad request</response>
        /// <response code="401">Unauthorized to access</response>
        /// <response code="404">No records found</response>
        /// <response code="500">The server could not fulfill the request; request information could not be retrieved.</response>
        [HttpPut("[action]")]
        public async Task<IActionResult> UpdateFcmPairing([FromBody] UpdateFcmPairingReq request)
        {
            // Both this action and UpdateOrCreateFcmPairing are PUTs that bind the same
            // UpdateFcmPairingReq. They are told apart only by the action-name segment of the
            // route.
            var httpStatusCode = await _firebaseSvc.UpdateAsync(request);
            return StatusCode((int)httpStatusCode);
        }
        
        /// <summary>
        /// Update or create FCM pairing
        /// </summary>
        /// <param name="request"></param>
        /// <response code="200">Successfully returns without response body</response>
        /// <response code="400">Bad request</response>
        /// <response code="401">Unauthorized to access</response>
        /// <response code="500">The server could not fulfill the request; request information could not be retrieved.</response>
        [HttpPut("[action]")]
        public async Task<IActionResult> UpdateOrCreateFcmPairing([FromBody] UpdateFcmPairingReq request)
        {
            // As with the plain update, the reply is just the service's status code with no body.
            // The documented codes for this route include 200, and whatever the service reports is
            // passed through as is.
            var httpStatusCode = await _firebaseSvc.UpdateOrCreateAsync(request);
            return StatusCode((int)httpStatusCode);
        }
        
        /// <summary>
        /// Delete FCM pairing
        /// </summary>
        /// <param name="userName"></param>
        /// <response code="200">Successfully</response>
        /// <response code="400">Bad request</response>
        /// <response code="401">Unauthorized to access</response>
        /// <response code="404">No records found</response>
        /// <response code="500">The server could not fulfill the request; request information could not be retrieved.</response>
        [HttpDelete("[action]/{userName}")]
        public async Task<IActionResult> RemoveFcmPairing([FromRoute] string userName)
        {
            // Pairings are removed by the user name taken from the route, not by a numeric id.
            var httpStatusCode = await _firebaseSvc.RemoveAsync(userName);
            return StatusCode((int)httpStatusCode);
        }
    }
}

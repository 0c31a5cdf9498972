/*
 * Declares the calls for stored FCM pairings, which are looked up by user name, and for the topics
 * of a user.
 */
using Lanronix.SivitCare.Api.Model.Dto;
using Lanronix.SivitCare.Api.Model.Dto.Request;
using Lanronix.SivitCare.Api.Model.Dto.Response;
using System.Net;

namespace Lanronix.SivitCare.Api.Services.Contracts;

public interface IFirebaseSvc
{
    Task<List<FcmPairingDto>> GetAllAsync();
    Task<FcmPairingDto> GetByUserNameAsync(string userName);
    Task<GetAllTopicsByUserNameRes> GetAllTopicsByUserName(string userName);
    /// <summary>
    /// Create, update and remove report an HttpStatusCode rather than a StatusDto.
    /// </summary>
    Task<HttpStatusCode> CreateAsync(CreateFcmPairingReq request);
    Task<HttpStatusCode> UpdateAsync(UpdateFcmPairingReq request);
    /// <summary>
    /// Takes the same request type as UpdateAsync.
    /// </summary>
    Task<HttpStatusCode> UpdateOrCreateAsync(UpdateFcmPairingReq request);
    Task<HttpStatusCode> RemoveAsync(string userName);
}

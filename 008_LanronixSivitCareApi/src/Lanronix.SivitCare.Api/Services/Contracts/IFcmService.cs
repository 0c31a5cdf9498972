/*
 * Sends a notification either to one device token or to a topic, returning a string from each
 * send.
 */
using Lanronix.SivitCare.Api.Model.Dto.Fcm;

namespace Lanronix.SivitCare.Api.Services.Contracts;

public interface IFcmService
{
    Task<string> SendNotificationByTokenAsync(FcmSendByTokenRequest request);
    Task<string> SendNotificationByTopicAsync(FcmSendByTopicRequest request);
}

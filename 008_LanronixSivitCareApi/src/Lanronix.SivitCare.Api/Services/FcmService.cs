/*
 * Sends Firebase Cloud Messaging notifications either to one device token or to a topic, using the
 * shared app from FirebaseInitializer. Each method copies Title and Message into the notification
 * and returns the message id string from SendAsync.
 */
using Lanronix.SivitCare.Api.Model.Dto.Fcm;
using Lanronix.SivitCare.Api.Services.Contracts;
using FirebaseAdmin.Messaging;

namespace Lanronix.SivitCare.Api.Services
{
    public class FcmService : IFcmService
    {
        private readonly FirebaseMessaging _messaging;

        public FcmService()
        {
            _messaging = FirebaseMessaging.GetMessaging(FirebaseInitializer.DefaultInstance);
        }

        public async Task<string> SendNotificationByTokenAsync(FcmSendByTokenRequest request)
        {
            var message = new Message()
            {
                Token = request.Token,
                Notification = new Notification()
                {
                    Title = request.Title,
                    Body = request.Message
                }
            };

            return await _messaging.SendAsync(message);
        }

        public async Task<string> SendNotificationByTopicAsync(FcmSendByTopicRequest request)
        {
            // Writes the topic into the caller's Data dictionary, overwriting any existing "Topic"
            // entry, so the data payload carries it too; Data must not be null here.
            request.Data["Topic"] = request.Topic;

            var message = new Message()
            {
                Topic = request.Topic,
                Notification = new Notification()
                {
                    Title = request.Title,
                    Body = request.Message
                },
                Data = request.Data
            };

            return await _messaging.SendAsync(message);
        }
    }
}

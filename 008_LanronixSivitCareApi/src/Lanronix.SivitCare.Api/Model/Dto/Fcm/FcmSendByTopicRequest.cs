/*
 * Holds a topic, a title, a message and an optional string-keyed data map for a send addressed to
 * a topic.
 */
using LanroNix.Model.Dto.Abstractions;

namespace Lanronix.SivitCare.Api.Model.Dto.Fcm
{
    public class FcmSendByTopicRequest
    {
        public string Topic { get; set; }
        public string Title { get; set; }
        public string Message { get; set; }
        /// <summary>
        /// Nullable, so a caller can leave out the extra key-value payload entirely.
        /// </summary>
        public Dictionary<string,string>? Data { get; set; }
        
    }
}

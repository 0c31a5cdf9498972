/*
 * Carries one target token plus the title and message text for a single notification send.
 */
using LanroNix.Model.Dto.Abstractions;

namespace Lanronix.SivitCare.Api.Model.Dto.Fcm
{
    public class FcmSendByTokenRequest
    {
        public string Token { get; set; }
        public string Title { get; set; }
        public string Message { get; set; }
    }
}

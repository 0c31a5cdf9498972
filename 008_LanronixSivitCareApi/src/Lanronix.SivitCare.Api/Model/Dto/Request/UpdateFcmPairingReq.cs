/*
 * Pairs a user name with a token string. Neither field is validated here.
 */
using LanroNix.Model.Dto.Abstractions;

namespace Lanronix.SivitCare.Api.Model.Dto.Request
{
    public class UpdateFcmPairingReq
    {
        public string UserName { get; set; }
        public string FcmToken { get; set; }
    }
}

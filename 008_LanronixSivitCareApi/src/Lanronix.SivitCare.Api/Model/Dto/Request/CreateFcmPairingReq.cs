/*
 * Pairs a user name with an FCM token, with no base class.
 */
namespace Lanronix.SivitCare.Api.Model.Dto.Request;

public class CreateFcmPairingReq
{
    public string UserName { get; set; }
    public string FcmToken { get; set; }

}

/*
 * Pairs a user name with an FCM token to link a user to a push-notification target.
 */
namespace Lanronix.SivitCare.Api.Model.Dto;

public class FcmPairingDto
{
    public string UserName{ get; set; }
    public string FcmToken { get; set; }
}

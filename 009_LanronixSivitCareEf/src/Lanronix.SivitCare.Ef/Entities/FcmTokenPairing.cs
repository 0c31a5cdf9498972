/*
 * Pairs a UserName string with an FcmToken string; it has no base type and no key.
 */
namespace Lanronix.SivitCare.Ef.Entities
{
    public class FcmTokenPairing
    {
        public string UserName { get; set; }
        public string FcmToken { get; set; }
    }
}

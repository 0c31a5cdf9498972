/*
 * Carries one date and a list of service ids for a registration.
 */
namespace Lanronix.SivitCare.Api.Model.Dto.Request
{
    public class UpdateOrderDateReq
    {
        public int PreRegisterId { get; set; }
        public DateTime Date { get; set; }
        public List<int> Services { get; set; }
    }
}

/*
 * Just a protocol number and a date.
 */
namespace Lanronix.SivitCare.Api.Model.Dto.Request
{
    public class VitalSummaryReq
    {
        public int ProtocolNo { get; set; }
        public DateTime Date { get; set; }
    }
}

/*
 * Protocol number and date, with an optional vital type that may be left null.
 */
using Lanronix.SivitCare.Ef.Entities.Enums;

namespace Lanronix.SivitCare.Api.Model.Dto.Request
{
    public class VitalSheetReq
    {
        public int ProtocolNo { get; set; }
        public VitalType? VitalType { get; set; }
        public DateTime Date { get; set; }
    }
}

/*
 * Ambulance record returned to clients: all AmbulanceReq fields plus the stored id, the user who
 * recorded it, when, and the session code.
 */
using Lanronix.SivitCare.Api.Model.Dto.Request;

namespace Lanronix.SivitCare.Api.Model.Dto.Response
{
    public class AmbulanceRes: AmbulanceReq
    {
        public int Id { get; set; }
        public int? TransactionBy { get; set; }
        public DateTime? TransactionDate { get; set; }
        public int? SessionCode { get; set; }
    }
}

/*
 * CareLevelReq fields as saved, plus the record id, the recording user and the date.
 */
using Lanronix.SivitCare.Api.Model.Dto.Request;

namespace Lanronix.SivitCare.Api.Model.Dto.Response
{
    public class CareLevelRes : CareLevelReq
    {
        public int Id { get; set; }
        public string User { get; set; }
        public DateTime Date { get; set; }
    }
}

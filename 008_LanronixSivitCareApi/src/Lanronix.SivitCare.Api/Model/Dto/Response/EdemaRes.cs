/*
 * EdemaReq fields as stored, plus the id and recording user.
 */
using Lanronix.SivitCare.Api.Model.Dto.Request;

namespace Lanronix.SivitCare.Api.Model.Dto.Response
{
    public class EdemaRes : EdemaReq
    {
        public int Id { get; set; }
        public string User { get; set; }
    }
}

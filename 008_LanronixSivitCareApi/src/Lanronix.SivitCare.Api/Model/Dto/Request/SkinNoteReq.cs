/*
 * Free-text skin note. Both the protocol number and the date are nullable.
 */
using LanroNix.Model.Dto.Abstractions;

namespace Lanronix.SivitCare.Api.Model.Dto.Request
{
    public class SkinNoteReq : RaldezaDto
    {
        public int? ProtocolNo { get; set; }
        public string Note { get; set; }
        public DateTime? Date { get; set; }
    }
}

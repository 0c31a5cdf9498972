/*
 * Attaches note text to one pressure sore detail record by its id.
 */
using LanroNix.Model.Dto.Abstractions;

namespace Lanronix.SivitCare.Api.Model.Dto.Request
{
    public class PressureSoreAssessmentNoteReq : RaldezaDto
    {
        public int DetailId { get; set; }
        public string Note { get; set; }
    }
}

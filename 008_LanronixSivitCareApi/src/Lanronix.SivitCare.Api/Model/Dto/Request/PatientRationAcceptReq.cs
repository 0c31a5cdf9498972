/*
 * Carries a single ration date on top of the RaldezaDto members.
 */
using LanroNix.Model.Dto.Abstractions;

namespace Lanronix.SivitCare.Api.Model.Dto.Request
{
    public class PatientRationAcceptReq: RaldezaDto
    {
        public DateTime RationDate { get; set; }
    }
}

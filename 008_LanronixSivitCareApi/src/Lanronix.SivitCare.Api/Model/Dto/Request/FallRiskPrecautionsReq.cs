/*
 * Links one precaution to one fall-risk record by their ids.
 */
using LanroNix.Model.Dto.Abstractions;

namespace Lanronix.SivitCare.Api.Model.Dto.Request
{
    public class FallRiskPrecautionsReq : RaldezaDto
    {
        public int PrecautionId { get; set; }
        public int FallRiskId { get; set; }
    }
}

/*
 * Filters precautions by fall-risk record and precaution type; both are plain ints that default to
 * 0.
 */
using LanroNix.Model.Dto.Abstractions;

namespace Lanronix.SivitCare.Api.Model.Dto.Request
{
    public class FallRiskPrecautionsFilterReq : RaldezaDto
    {
        public int FallRiskId { get; set; }
        public int PrecautionType { get; set; }
    }
}

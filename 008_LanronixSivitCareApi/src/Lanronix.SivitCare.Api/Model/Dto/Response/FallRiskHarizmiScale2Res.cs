/*
 * Extends the fall-risk request with the stored Id, the Score, the recording User and an integer
 * PrecautionType.
 */
using Lanronix.SivitCare.Ef.Entities.Enums;

namespace Lanronix.SivitCare.Api.Model.Dto.Response
{
    public class FallRiskHarizmiScale2Res : Request.FallRiskHarizmiScale2Req
    {
        public int Id { get; set; }
        public int Score { get; set; }
        public string User { get; set; }
        public int PrecautionType { get; set; }
    }
}

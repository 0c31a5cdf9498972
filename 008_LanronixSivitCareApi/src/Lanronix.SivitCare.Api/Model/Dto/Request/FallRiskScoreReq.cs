/*
 * Pairs one scale id with one factor id; it does not inherit RaldezaDto.
 */
namespace Lanronix.SivitCare.Api.Model.Dto.Request
{
    public class FallRiskScoreReq
    {
        public int ScaleId { get; set; }
        public int FactorId { get; set; }
    }

}

/*
 * Holds an APACHE score with a EuroScore and an expected rate, all as floats.
 */
using LanroNix.Model.Dto.Abstractions;

namespace Lanronix.SivitCare.Api.Model.Dto.Response
{
    public class ApacheScoreRes : RaldezaDto
    {
        public float Score { get; set; }
        public float EuroScore { get; set; }
        public float ExpectedRate { get; set; }
    }
}

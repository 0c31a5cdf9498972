/*
 * Result record with a double Score and an optional expected score.
 */
namespace Lanronix.Clinical.Utils.Dto
{
    public class AaO2GradientResultDto : BaseResultDto
    {
        public double Score { get; set; }
        public double? ExpectedScore { get; set; }
    }
}

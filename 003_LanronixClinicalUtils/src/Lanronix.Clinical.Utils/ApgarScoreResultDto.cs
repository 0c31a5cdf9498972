/*
 * Result object holding an integer Apgar score on top of the shared base result fields.
 */
using Lanronix.Clinical.Utils.Dto;

namespace Lanronix.Clinical.Utils
{
    public class ApgarScoreResultDto : BaseResultDto
    {
        public int ApgarScore { get; set; }
    }
}

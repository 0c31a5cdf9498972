/*
 * Result record with an integer score and two mortality values, plus inherited warnings.
 */
namespace Lanronix.Clinical.Utils.Dto
{
    public class ApacheResultDto : BaseResultDto
    {
        public int ApacheScore { get; set; }
        public double ExpectedMortality { get; set; }
        public double FExpectedMortality { get; set; }
    }
}

/*
 * Result record with an integer additive value and a double logistic value.
 */
namespace Lanronix.Clinical.Utils.Dto
{
    public class CasusResultDto : BaseResultDto
    {
        public int AdditiveCasus { get; set; }
        public double LogisticCasus { get; set; }
    }
}

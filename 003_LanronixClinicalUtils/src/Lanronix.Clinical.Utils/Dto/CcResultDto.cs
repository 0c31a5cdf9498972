/*
 * Result record holding one double Score beside the inherited warnings.
 */
namespace Lanronix.Clinical.Utils.Dto
{
    public class CcResultDto : BaseResultDto
    {
        public double Score { get; set; }
    }
}

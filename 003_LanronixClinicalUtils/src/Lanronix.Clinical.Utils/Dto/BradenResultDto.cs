/*
 * Result record with one integer Score beside the inherited warning list.
 */
namespace Lanronix.Clinical.Utils.Dto
{
    public class BradenResultDto : BaseResultDto
    {
        public int Score { get; set; }
    }
}

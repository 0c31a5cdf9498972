/*
 * Setters are internal, so only code in this assembly can fill both scores and the mortality rate.
 */
namespace Lanronix.Clinical.Utils.Dto;
public class Snap2ResultDto : BaseResultDto
{
    public int Snap2Score { get; internal set; }
    public int SnapPe2Score { get; internal set; }
    public double ExpectedMortalityRate { get; internal set; }

}

/*
 * Setters are internal, so only code in this assembly can fill the score and both mortality rates.
 */
namespace Lanronix.Clinical.Utils.Dto;
public class PrismResultDto : BaseResultDto
{
    public int PrismScore { get; internal set; }
    public double ExpectedMortalityRate { get; internal set; }
    public double ExpectedMortalityRatePO { get; internal set; }
}

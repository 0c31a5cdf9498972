/*
 * Adds an integer score, an extended double score and an expected mortality to the base fields.
 */
namespace Lanronix.Clinical.Utils.Dto;

public class SapsResultDto : BaseResultDto
{
    public int SapsScore { get; set; }
    public double ExtendedSapsScore { get; set; }
    public double ExpectedMortalityRate { get; set; }
}

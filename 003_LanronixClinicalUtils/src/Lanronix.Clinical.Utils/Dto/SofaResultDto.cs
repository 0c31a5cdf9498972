/*
 * Adds an integer SOFA score and a mortality range, held as text, to the base fields.
 */
namespace Lanronix.Clinical.Utils.Dto;

public class SofaResultDto : BaseResultDto
{
    public int SofaScore { get; set; }
    public string ExpectedMortalityRange { get; set; }
}

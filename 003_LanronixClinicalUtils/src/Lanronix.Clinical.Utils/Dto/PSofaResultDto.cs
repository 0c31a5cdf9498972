/*
 * Adds an integer score and a mortality range, held as text, to the base result fields.
 */
namespace Lanronix.Clinical.Utils.Dto;

public class PSofaResultDto : BaseResultDto
{
    public int SofaScore { get; set; }
    public string ExpectedMortalityRange { get; set; }
}

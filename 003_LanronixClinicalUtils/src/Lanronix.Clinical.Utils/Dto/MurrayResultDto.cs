/*
 * Adds a double Murray score to the base result fields.
 */
namespace Lanronix.Clinical.Utils.Dto;

public class MurrayResultDto : BaseResultDto
{
    public double MurrayScore { get; set; }
}

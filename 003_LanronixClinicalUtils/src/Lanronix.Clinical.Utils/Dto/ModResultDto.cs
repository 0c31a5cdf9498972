/*
 * Adds an integer score and an integer expected mortality to the base result fields.
 */
namespace Lanronix.Clinical.Utils.Dto;

public class ModResultDto: BaseResultDto
{
    public int ModScore { get; set; }
    public int ExpectedMR { get; set; }
}

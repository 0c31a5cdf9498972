/*
 * Adds an integer Nutric score and an integer expected mortality to the base result fields.
 */
namespace Lanronix.Clinical.Utils.Dto;
public class NutricResultDto : BaseResultDto
{
    public int NutricScore { get; set; }
    public int ExpectedMR { get; set; }
}

/*
 * Adds an integer Glasgow total and echoes the pediatric flag in the base result fields.
 */
namespace Lanronix.Clinical.Utils.Dto;

public class GlasgowResultDto: BaseResultDto
{
    public int GlasgowResult { get; set; }
    public bool IsPediatric { get; set; }
}

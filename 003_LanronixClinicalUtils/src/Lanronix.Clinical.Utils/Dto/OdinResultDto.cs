/*
 * Adds a double expected mortality to the base result fields.
 */
namespace Lanronix.Clinical.Utils.Dto;

public class OdinResultDto : BaseResultDto
{
    public double ExpectedMR { get; set; }
}

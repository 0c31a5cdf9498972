/*
 * Adds a single double score to the base result fields.
 */
namespace Lanronix.Clinical.Utils.Dto;

public class EuroResultDto: BaseResultDto
{
    public double EuroScore { get; set; }
}

/*
 * Adds an integer Norton total to the base result fields.
 */
namespace Lanronix.Clinical.Utils.Dto;

public class NortonResultDto : BaseResultDto
{
    public int Score { get; set; }
}

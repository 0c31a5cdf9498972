/*
 * Adds an integer RASS score to the base result fields.
 */
namespace Lanronix.Clinical.Utils.Dto;
public class RassResultDto : BaseResultDto
{
    public int RassScore { get; set; }
}

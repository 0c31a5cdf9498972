/*
 * Adds an integer sepsis score to the base result fields.
 */
namespace Lanronix.Clinical.Utils.Dto;

public class SepsisResultDto : BaseResultDto
{
    public int SepsisScore { get; set; }
}

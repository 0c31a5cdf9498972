/*
 * Adds an integer Push total to the base result fields.
 */
namespace Lanronix.Clinical.Utils.Dto;

public class PushResultDto : BaseResultDto
{
    public int Score { get; set; }
}

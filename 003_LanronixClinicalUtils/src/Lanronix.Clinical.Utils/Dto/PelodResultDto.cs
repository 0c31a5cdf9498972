/*
 * Adds an integer Pelod score and a double predicted death rate to the base result fields.
 */
namespace Lanronix.Clinical.Utils.Dto;

public class PelodResultDto : BaseResultDto
{
    public int PelodScore { get; set; }
    public double PredictedDeathRate { get; set; }
}

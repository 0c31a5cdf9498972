/*
 * Three yes/no criteria despite measurement-like names; each defaults to false.
 */
namespace Lanronix.Clinical.Utils.Dto;

public class SepsisInputDto
{
    public bool AlteredMentalStatus { get; set; }
    public bool RespiratoryRate { get; set; }
    public bool SystolicBloodPressure { get; set; }
}

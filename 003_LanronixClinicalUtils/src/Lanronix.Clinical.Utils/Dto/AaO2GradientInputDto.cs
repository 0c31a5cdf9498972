/*
 * Holds the atmospheric pressure, PaO2, FiO2, PaCO2 and an optional age in years as one input
 * record.
 */
namespace Lanronix.Clinical.Utils.Dto
{
    public class AaO2GradientInputDto
    {
        public double AtmosphericPressure { get; set; }
        public double PaO2 { get; set; }
        public double FiO2 { get; set; }
        public double PaCO2 { get; set; }
        public int? AgeAsYear { get; set; }
    }
}

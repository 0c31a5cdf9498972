/*
 * Integer-only inputs for the Nutric score, including Age and Il6; nothing here limits their
 * range.
 */
namespace Lanronix.Clinical.Utils.Dto;

public class NutricInputDto
{
    public int Age { get; set; }
    public int Apache2 { get; set; }
    public int SofaScore { get; set; }
    public int Comorbidities { get; set; }
    public int IcuAdmit { get; set; }
    public int Il6 { get; set; }
}

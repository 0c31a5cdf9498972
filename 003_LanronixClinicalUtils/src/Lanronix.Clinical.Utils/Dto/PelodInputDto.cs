/*
 * Pelod inputs: age counts days, and PaO2DivideFiO2 takes the ratio already divided. HeartRate is
 * the only nullable input, so it can be left unspecified. PupilReflex reads as BilateralReceiving
 * when unset.
 */
using Lanronix.Clinical.Utils.Enums;

namespace Lanronix.Clinical.Utils.Dto;
public class PelodInputDto
{
    public int AgeAsDay { get; set; }
    public double GlaskowComaScale { get; set; }
    public PupilReflex PupilReflex { get; set; }
    public double SystolicBloodPressure { get; set; }
    public double Creatinine { get; set; }
    public double PaO2DivideFiO2 { get; set; }
    public double PaCO2 { get; set; }
    public bool MechanicalVentilation { get; set; }
    public double WBC { get; set; }
    public double AST { get; set; }
    public double? HeartRate { get; set; }
    public double PT { get; set; }
    public double Platelets { get; set; }
}

namespace Lanronix.Clinical.Utils.Dto;

/// <summary>
/// This mirrors SofaInputDto but leaves out TypeOfVentilation, HasHypoTension and UrineOutput, and
/// adds age in months and SpO2.
/// </summary>
public class PSofaInputDto
{
    /// <summary>
    /// Measured in months
    /// </summary>
    public int Mounth { get; set; }
    /// <summary>
    /// Fraction of inspired oxygen ()
    /// </summary>
    public double FiO2 { get; set; }
    /// <summary>
    /// mmHg
    /// </summary>
    public double PaO2 { get; set; }
    /// <summary>
    /// % %
    /// </summary>
    public double SpO2 { get; set; }
    /// <summary>
    /// mm3/1000
    /// </summary>
    public double Platelets { get; set; }
    /// <summary>
    /// mg/dl
    /// </summary>
    public double Bilirubin { get; set; }
    public int GlasgowComaScale { get; set; }
    /// <summary>
    /// mm hg
    /// </summary>
    public double MeanArterialPressure { get; set; }
    /// <summary>
    /// mcg/kg/min
    /// </summary>
    public double Dopamime { get; set; }
    /// <summary>
    /// mcg/kg/min
    /// </summary>
    public double Dobutamine { get; set; }
    /// <summary>
    /// mcg/kg/min
    /// </summary>
    public double Epinephrine { get; set; }
    /// <summary>
    /// mcg/kg/min
    /// </summary>
    public double Norepinephrine { get; set; }
    /// <summary>
    /// No unit is given here, unlike the mg/dl noted on SofaInputDto.Creatinine.
    /// </summary>
    public double Creatinine { get; set; }
}

namespace Lanronix.Clinical.Utils.Dto;

/// <summary>
/// Each vasopressor dose is a separate double, and any dose left unset reads as 0.
/// </summary>
public class SofaInputDto
{
    /// <summary>
    /// Fraction of inspired oxygen ()
    /// </summary>
    public double FiO2 { get; set; }
    /// <summary>
    /// Arter oxygen pressure 
    /// </summary>
    public double PaO2 { get; set; }
    /// <summary>
    /// Left unset, this is VentilationType.None.
    /// </summary>
    public Enums.VentilationType TypeOfVentilation { get; set; }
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
    /// This is nullable, so an unknown hypotension state stays null rather than false.
    /// </summary>
    public bool? HasHypoTension { get; set; }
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
    /// mg/dl
    /// </summary>
    public double Creatinine { get; set; }
    /// <summary>
    /// ml/24 hour
    /// </summary>
    public double UrineOutput { get; set; }
}

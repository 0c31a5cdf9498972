namespace Lanronix.Clinical.Utils.Dto;

/// <summary>
/// Values are plain doubles or ints that default to 0, so an omitted reading cannot be told apart
/// from a measured zero.
/// </summary>
public class ModInputDto
{
    /// <summary>
    /// ate/mm3
    /// </summary>
    public double Platelets { get; set; }
    /// <summary>
    /// mmol/L
    /// </summary>
    public double Bilirubin { get; set; }
    /// <summary>
    /// umol/L
    /// </summary>
    public double Creatinine { get; set; }
    public double HeartRate { get; set; }
    /// <summary>
    /// mm Hg
    /// </summary>
    public double MaxCvp { get; set; }
    /// <summary>
    /// mmHg
    /// </summary>
    public double MeanArterialPressure { get; set; }
    public int GlasgowComaScale { get; set; }
    /// <summary>
    /// mmHg
    /// </summary>
    public double Pao2 { get; set; }
    public double Fio2 { get; set; }
}

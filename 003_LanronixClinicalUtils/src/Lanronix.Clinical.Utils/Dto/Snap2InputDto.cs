namespace Lanronix.Clinical.Utils.Dto;
/// <summary>
/// Pressure, Apgar, birth weight and Hypotrophy take ints. The other readings are doubles that
/// default to 0 when omitted.
/// </summary>
public class Snap2InputDto
{
    /// <summary>
    /// Mean Arterial Pressure(mm Hg)
    /// </summary>
    public int AverageArterialPressure { get; set; }
    /// <summary>
    /// Minimum temperature (Celcius)
    /// </summary>
    public double MinimumTemperature { get; set; }
    /// <summary>
    /// For patiens at sea level or below ,arterial oxygen pressure (mmHg)
    /// </summary>
    public double Po2 { get; set; }
    /// <summary>
    /// Fraction of inspired oxygen ()
    /// </summary>
    public double Fio2 { get; set; }
    /// <summary>
    /// Minimum plasma pH
    /// </summary>
    public double MinimumPlasmapH { get; set; }
    /// <summary>
    /// Whether any seizures during the time of admission
    /// </summary>
    public bool MultipleSeizures { get; set; }
    /// <summary>
    /// During 24 first hours after admission
    /// ml/kg/d
    /// </summary>
    public double Diuresis { get; set; }
    /// <summary>
    /// ApgarScore is a plain int; the Apgar-style enums in this namespace are not used by this
    /// type.
    /// </summary>
    public int ApgarScore { get; set; }
    /// <summary>
    /// g
    /// </summary>
    public int BirthWeight { get; set; }
    /// <summary>
    /// For small pregnancy duration without uterine leakage -0.9 kg/weeks, -0.7 for others
    /// </summary>
    public int Hypotrophy { get; set; }
}

using Lanronix.Clinical.Utils.Enums;

namespace Lanronix.Clinical.Utils.Dto;
/// <summary>
/// Nearly every measurement is nullable, so null marks a value that was not taken, kept distinct
/// from a real zero.
/// </summary>
public class PrismInputDto
{
    public int AgeAsMonth { get; set; }
    public int? SystolicBloodPressure { get; set; }
    public int? HeartRate { get; set; }
    public double? TotalBilirubin { get; set; }
    public int? DiastolicBloodPressure { get; set; }
    public int? RespiratoryRate { get; set; }
    public double? Glucose { get; set; }
    public double? Potassium { get; set; }
    public int? Hco3 { get; set; }
    public double? Calcium { get; set; }
    public double? PaO2 { get; set; }
    public double? Fio2 { get; set; }
    public int? PaCO2 { get; set; }
    public int? Pt { get; set; }
    public int? Ptt { get; set; }
    public int? GlasgowComaScale { get; set; }
    /// <summary>
    /// Apneaic episodes in the first 24 hours, total number of episodes recorded for the first 24 hours after admission
    /// </summary>
    public bool Apnea { get; set; }
    /// <summary>
    /// Null is the only way to record a reaction other than the two listed.
    /// </summary>
    public PupilReaction? PupilReaction { get; set; }
}

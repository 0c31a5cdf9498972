/*
 * Mixes integer vitals and lab values with condition flags. Temperature and WBC are integers, so
 * fractional readings must be rounded before they are set.
 */
namespace Lanronix.Clinical.Utils.Dto;
public class SirsInputDto
{
    public int Temp { get; set; }
    public int HeartRate { get; set; }
    public int RespiratoryRate { get; set; }
    public int Paco2 { get; set; }
    public int Wbc { get; set; }
    public bool Infection { get; set; }
    public bool LacticAcidosis { get; set; }
    public int SystolicBloodPressure { get; set; }
    public bool Hypotension { get; set; }
    public bool Mods { get; set; }
}

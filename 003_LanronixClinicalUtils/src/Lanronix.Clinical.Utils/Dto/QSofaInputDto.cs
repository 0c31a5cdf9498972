/*
 * Three thresholds passed in as yes/no values, so callers must compare the vitals before setting
 * them.
 */
namespace Lanronix.Clinical.Utils.Dto;
public class QSofaInputDto
{
    public bool IsGCSlessThan15 { get; set; }
    public bool IsRespiratoryRateGreaterOrEqualsThan22 { get; set; }
    public bool IsSystolicBPLessOrEqualsThan100 { get; set; }
}

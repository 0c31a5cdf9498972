/*
 * Each flag has an explicit value from 0 to 4, so reordering the lines changes no value.
 */
namespace Lanronix.SivitCare.Ef.Entities.Enums;

public enum LabResultFlag
{
    Normal=0,
    Low=1,
    CriticalLow=2,
    High=3,
    CriticalHigh=4,
}

/*
 * Priority levels numbered implicitly from NoPriority = 0 to Suspicious = 10, with the colour
 * levels at 6 to 8.
 */
namespace Lanronix.SivitCare.Ef.Entities.Enums;

public enum PriorityType { 
NoPriority,
Low,
Normal,
Medium,
High,
Critical,
    Black,
    Red,
    Orange,
    HighRisk,
    Suspicious
}

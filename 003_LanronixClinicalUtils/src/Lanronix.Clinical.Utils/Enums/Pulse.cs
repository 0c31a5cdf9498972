namespace Lanronix.Clinical.Utils.Enums;

/// <summary>
/// 0: grater than 110
/// 1: less than 110
/// 2: absent
/// </summary>
public enum Pulse
{
    /// <summary>
    /// The values match the 0–2 listing above, and Absent has the highest value.
    /// </summary>
    GraterThan110=0,
    LessThan110=1,
    Absent=2
}

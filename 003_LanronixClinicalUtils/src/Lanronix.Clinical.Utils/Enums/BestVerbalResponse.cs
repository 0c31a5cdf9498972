namespace Lanronix.Clinical.Utils.Enums;

/// <summary>
/// Oriented=5
/// Confused=4
/// InappropriateWords=3
/// IncomprehensibleSounds=2
/// NoVerbalResponse=1
/// </summary>
public enum BestVerbalResponse
{
    /// <summary>
    /// The values run 1 to 5; together with eye and motor, totals span 3 to 15.
    /// </summary>
    Oriented=5,
    Confused=4,
    InappropriateWords=3,
    IncomprehensibleSounds=2,
    NoVerbalResponse=1
}

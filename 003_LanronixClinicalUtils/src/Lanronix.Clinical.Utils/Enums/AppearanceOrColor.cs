namespace Lanronix.Clinical.Utils.Enums;

/// <summary>
/// 0: All Pink
/// 1: Blue extremities, pink body
/// 2: Blue or pale
/// </summary>
public enum AppearanceOrColor
{
    /// <summary>
    /// The values match the 0–2 listing above; keep them explicit if members are moved.
    /// </summary>
    AllPink=0,
    BlueExtremitiesPinkBody=1,
    BlueOrPale=2
}

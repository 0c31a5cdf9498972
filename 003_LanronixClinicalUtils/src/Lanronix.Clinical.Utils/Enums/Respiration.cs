namespace Lanronix.Clinical.Utils.Enums;

/// <summary>
/// 0: Good or Crying
/// 1: Irregular or Slow
/// 2: Absent
/// </summary>
public enum Respiration
{
    /// <summary>
    /// The values come from declaration order, which is what keeps them matching the 0–2 listing.
    /// </summary>
    GoodOrCrying,
    IrregularOrSlow,
    Absent
}

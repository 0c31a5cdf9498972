namespace Lanronix.Clinical.Utils.Enums;

/// <summary>
/// Spontaneously = 4
/// ToVerbalCommand =3
/// ToPain = 2
/// NoEyeOpening=1
/// </summary>
public enum BestEyeRespone
{
    /// <summary>
    /// No member has the value 0, so default(BestEyeRespone) is not a named member.
    /// </summary>
    Spontaneously=4,
    ToVerbalCommand=3,
    ToPain=2,
    NoEyeOpening=1
}

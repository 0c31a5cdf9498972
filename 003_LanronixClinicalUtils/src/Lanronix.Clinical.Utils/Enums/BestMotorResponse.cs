namespace Lanronix.Clinical.Utils.Enums;

/// <summary>
///ObeysCommands=6
///LocalizesPain=5
///WithdrawalFromPain=4,
///FlexionToPain=3,
///ExtensionToPain=2,
///NoMotorResponse=1
/// </summary>
public enum BestMotorResponse
{
    /// <summary>
    /// The values run 1 to 6; as with the other response enums, 0 is not a member.
    /// </summary>
    ObeysCommands=6,
    LocalizesPain=5,
    WithdrawalFromPain=4,
    FlexionToPain=3,
    ExtensionToPain=2,
    NoMotorResponse=1
}

/*
 * Converts booleans to integer or letter codes: true gives 1, false gives 2 or 0 depending on the
 * method, and null stays null.
 */
namespace Lanronix.SivitCare.Api.Utils.Extensions;

public static class BoolExtension
{
    public static int? ToIntReturnOneTwo(this bool? value) => value == true ? 1 : value == false ? 2 : null;
    public static int? ToIntReturnOneTwo(this bool value) => value ? 1 : 2;

    public static int? ToIntReturnZeroOne(this bool value) => value ? 1 : 0;

    public static string ToStringReturnYesNo(this bool? value) => value switch
    {
        true => "T",
        false => "F",
        _ => null
    };
}

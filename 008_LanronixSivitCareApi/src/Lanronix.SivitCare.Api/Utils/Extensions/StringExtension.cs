/*
 * Supplies string extension helpers: a lower/upper case pair, digit and asterisk checks,
 * comma-tolerant invariant number parsing, and an 11-digit citizen-number checksum test. Each is a
 * standalone static method that keeps no state, so they can be called in any order.
 */
using System.Linq;
using LanroNix.Utils.Converter;
using Microsoft.Extensions.Localization;

namespace Lanronix.SivitCare.Api.Utils.Extensions
{
    public static class StringExtension
    {
        /// <summary>
        /// Both conversions use the current culture, so results can differ by locale for letters
        /// such as i.
        /// </summary>
        public static (string low, string upp) ToCase(this string key)
        {
            return (key.ToLower(), key.ToUpper());
        }

        /// <summary>
        /// An empty string yields true, and char.IsNumber accepts Unicode numeric characters beyond
        /// 0-9.
        /// </summary>
        public static bool IsNumber(this string value)
        {
            return value.All(char.IsNumber);
        }

        public static bool IsAllKey(this string value)
        {
            return value == "*";
        }

        public static double ToDoubleInvariant(this string value)
        {
            return Convert.ToDouble(value.Replace(",", "."), System.Globalization.CultureInfo.InvariantCulture);
        }
        
        /// <summary>
        /// Returns a double holding an integer. After the comma becomes a dot, "3,0" parses as 3,
        /// while a non-zero fraction such as "3,5" throws OverflowException.
        /// </summary>
        public static double ToInt32Invariant(this string value)
        {
            return int.Parse(value.Replace(",", "."),  System.Globalization.NumberStyles.Any, System.Globalization.CultureInfo.InvariantCulture);
        }
        
                
        public static bool VerifyCitizenIdV2(this string citizenId)
        {
            if (string.IsNullOrWhiteSpace(citizenId) ||
                                citizenId.Length != 11 || 
                                citizenId.Equals("00000000000") ||
                                citizenId.ConvertTo<long>() == 0)
                {
                    return false;
                }
                try
                {
                    // The number with its last two digits dropped is split into its first nine
                    // digits, taken right to left. curId keeps that nine-digit prefix so the full
                    // number can be rebuilt with the computed check digits.
                    var sonuc = citizenId.ConvertTo<long>();
                    var rest = sonuc / 100;
                    var curId = sonuc/100;
                    var digit9 = rest % 10;
                    rest = rest / 10;
                    var digit8 = rest % 10;
                    rest = rest / 10;
                    var digit7 = rest % 10;
                    rest = rest / 10;
                    var digit6 = rest % 10;
                    rest = rest / 10;
                    var digit5 = rest % 10;
                    rest = rest / 10;
                    var digit4 = rest % 10;
                    rest = rest / 10;
                    var digit3 = rest % 10;
                    rest = rest / 10;
                    var digit2 = rest % 10;
                    rest = rest/ 10;
                    var digit1 = rest % 10;
                    // Example 12345678950: the odd-position digits sum to 25 and the even ones to
                    // 20. So check10 = (10 - 95 % 10) % 10 = 5 and check11 = (10 - ((20 + 5) * 3 +
                    // 25) % 10) % 10 = 0, which rebuilds 12345678950 and matches.
                    var checkDigit10 = (10 - ((digit9 + digit7 + digit5 + digit3 + digit1) * 3
                                                      + digit8 + digit6 + digit4 + digit2) % 10) %
                                       10;
                    var checkDigit11 = (10 - ((digit8 + digit6 + digit4 + digit2 + checkDigit10) * 3
                                                      + digit9 + digit7 + digit5 + digit3 + digit1) %
                                       10) % 10;
                    curId = curId * 100 + checkDigit10 * 10 + checkDigit11;
                    if (curId != sonuc)
                    {
                        return false;
                    }
                }
                catch
                {
                    return false;
                }
                return true;
        }
        
        public static bool IsNotNullOrWhiteSpace(this string source)
        {
            return !string.IsNullOrWhiteSpace(source);
        }
    }
}

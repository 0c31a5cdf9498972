using System.Linq;
using LanroNix.Utils.Converter;
using Microsoft.Extensions.Localization;

namespace Lanronix.SivitCare.Api.Utils.Extensions
{
    public static class StringExtension
    {
        public static (string low, string upp) ToCase(this string key)
        {
            return (key.ToLower(), key.ToUpper());
        }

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
                    var sonuc = citizenId.ConvertTo<long>();
                    var rest = sonuc / 100;
                    var curId = sonuc/100;
                    var childId = rest % 10;
                    rest = rest / 10;
                    var secondChildId = rest % 10;
                    rest = rest / 10;
                    var thirPartyId = rest % 10;
                    rest = rest / 10;
                    var fourtPartyId = rest % 10;
                    rest = rest / 10;
                    var fifthChildId = rest % 10;
                    rest = rest / 10;
                    var sixthPartyId = rest % 10;
                    rest = rest / 10;
                    var lastElement = rest % 10;
                    rest = rest / 10;
                    var firstEl = rest % 10;
                    rest = rest/ 10;
                    var lastElement1 = rest % 10;
                    var lastElement2 = (10 - ((childId + thirPartyId + fifthChildId + lastElement + lastElement1) * 3
                                                      + secondChildId + fourtPartyId + sixthPartyId + firstEl) % 10) %
                                       10;
                    var lastElement3 = (10 - ((secondChildId + fourtPartyId + sixthPartyId + firstEl + lastElement2) * 3
                                                      + childId + thirPartyId + fifthChildId + lastElement + lastElement1) %
                                       10) % 10;
                    curId = curId * 100 + lastElement2 * 10 + lastElement3;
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

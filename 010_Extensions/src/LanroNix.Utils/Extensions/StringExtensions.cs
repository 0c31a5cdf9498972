/*
 * String helpers for naming and parsing. ToPascalCase drops underscores and lowercases runs of
 * capitals, and ToCamelCase builds on it by lowering the first letter. A lenient decimal parser
 * falls back to zero. An XML cleaner removes characters matched by a pattern and also removes
 * &#x..; character references that name characters XmlConvert rejects.
 */
#region

using System;
using System.Globalization;
using System.Text.RegularExpressions;
using System.Xml;

#endregion

namespace LanroNix.Utils.Extensions
{
    /// <summary>
    /// </summary>
    public static class StringExtensions
    {
        /// <summary>
        /// </summary>
        /// <param name="s"></param>
        /// <returns></returns>
        public static string ToPascalCase(this string s)
        {
            string ss = s.Replace("_", "");
            // An input of only underscores becomes "Null", so callers such as ToCamelCase always
            // get at least one character.
            if (ss.Length <= 0)
                return "Null";
            // Keeps the first capital of a run and the capital that starts the next word. For
            // example, "HTTPServer" becomes "HttpServer", and "USER_ID" (after underscores are
            // dropped) becomes "Userid".
            ss = Regex.Replace(ss, "([A-Z])([A-Z]+)($|[A-Z])", m => m.Groups[1].Value + m.Groups[2].Value.ToLower() + m.Groups[3].Value);
            return char.ToUpper(ss[0]) + ss.Substring(1);
        }

        /// <summary>
        /// </summary>
        /// <param name="s"></param>
        /// <returns></returns>
        public static string ToCamelCase(this string s)
        {
            string camelCase = ToPascalCase(s);
            // Indexing [0] cannot fail here because ToPascalCase never returns an empty string, so
            // an empty input yields "null".
            return char.ToLower(camelCase[0]) + camelCase.Substring(1);
        }

        /// <summary>
        /// Metni sayıya çevirir; sayı değilse 0 döner.
        /// </summary>
        /// <param name="s"></param>
        /// <returns></returns>
        public static decimal ToDecimalNecessarily(this string s)
        {
            // Parses with the invariant culture, so "12.5" gives 12.5, while "abc" or null gives
            // 0.
            return decimal.TryParse(s, NumberStyles.Number, CultureInfo.InvariantCulture, out decimal value) ? value : 0;
        }

        /// <summary>
        /// </summary>
        /// <param name="str"></param>
        /// <returns></returns>
        public static string RemoveInvalidCharacter(this string str)
        {
            string output = str ?? "";
            // Null becomes "", and whitespace-only text is returned unchanged.
            if (string.IsNullOrWhiteSpace(output)) return output;
            //  1. remove not-allowed  unicode by xsd:string
            //  http://www.w3.org/TR/2000/REC-xml-20001006#NT-Char
            //  [2]   	Char	   ::=   	#x9 | #xA | #xD | [#x20-#xD7FF] | [#xE000-#xFFFD] | [#x10000-#x10FFFF]	/* any Unicode character, excluding the surrogate blocks, FFFE, and FFFF. */
            string pattern = @"[^\x09\x0A\x0D\x20-\uD7FF\uE000-\uFFFD\u10000-u10FFFF]";
            output = Regex.Replace(output, pattern, "");

            //  2. remove not-allowed unicode by xml
            //  https://xmlwriter.net/forum/viewtopic.php?t=6727
            //  https://stackoverflow.com/questions/10353335/excluding-ranges-illegal-escape-sequence
            //  https://stackoverflow.com/questions/18672924/illegal-escape-sequence
            pattern = @"&#x([0-9A-F]{1,2});";
            // Only references written with one or two uppercase hex digits are matched. For
            // example, "&#x1F;" is removed because 0x1F is not an XML character, while "&#x41;"
            // stays.
            output = Regex.Replace(
                output,
                pattern,
                match =>
                {
                    string info = match.Groups[1].Value;
                    if (int.TryParse(
                            info,
                            NumberStyles.HexNumber,
                            CultureInfo.InvariantCulture,
                            out int hexCode))
                    {
                        if (hexCode is >= 0 and <= 0xFFFF)
                        {
                            return XmlConvert.IsXmlChar((char)hexCode)
                                ? match.Value
                                : string.Empty;
                        }
                    }

                    // A reference whose digits fail to parse is kept unchanged.
                    return match.Value;
                });
            return output ?? "";
        }
    }
}

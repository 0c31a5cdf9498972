using System.Globalization;

namespace LanroNix.Utils.BaseConverter
{
    /// <summary>
    /// Taban dönüşümleri.
    /// </summary>
    public static class LanronixConverter
    {
        /// <summary>
        /// Onluk tabandan ikilik tabana.
        /// </summary>
        public static class DecToBin
        {
            /// <summary>
            /// "34" -> "100010". Sayı değilse boş metin döner.
            /// </summary>
            public static string Convert(string value)
            {
                return long.TryParse(value, NumberStyles.Integer, CultureInfo.InvariantCulture, out long number)
                    ? System.Convert.ToString(number, 2)
                    : string.Empty;
            }
        }
    }
}

using System.Globalization;

namespace LanroNix.Utils.Resources
{
    /// <summary>
    /// Bu kütüphanenin (dll) gömülü kaynaklarından metin okur.
    /// </summary>
    internal static class ResHelper
    {
        /// <summary>
        /// RaldezaRes içindeki anahtarın istenen kültürdeki metni; bulunamazsa varsayılan metin.
        /// </summary>
        public static string GetStringDll(string key, string defaultValue, string culture)
        {
            // A null or blank culture falls back to the current UI culture; an unknown culture
            // name throws CultureNotFoundException.
            CultureInfo cultureInfo = string.IsNullOrWhiteSpace(culture) ? CultureInfo.CurrentUICulture : CultureInfo.GetCultureInfo(culture);
            string value = RaldezaRes.ResourceManager.GetString(key, cultureInfo);
            // A missing or empty resource returns defaultValue.
            return string.IsNullOrEmpty(value) ? defaultValue : value;
        }
    }
}

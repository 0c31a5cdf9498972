using System;
using System.Security.Cryptography;
using System.Text;

namespace LanroNix.Utils
{
    /// <summary>
    /// Özet (hash) yardımcıları.
    /// </summary>
    public static class LanronixCrypto
    {
        /// <summary>
        /// Metnin UTF-8 baytlarının SHA-1 özeti, küçük harfli onaltılık (40 karakter).
        /// </summary>
        public static string Sha1(string text)
        {
            byte[] hash = SHA1.HashData(Encoding.UTF8.GetBytes(text ?? string.Empty));
            return Convert.ToHexString(hash).ToLowerInvariant();
        }
    }
}

using System;
using System.Text.RegularExpressions;

namespace LanroNix.Utils
{
    /// <summary>
    /// Girdi denetimleri.
    /// </summary>
    public static class Assertions
    {
        private static readonly Regex Identifier = new Regex(@"^[A-Za-z_][A-Za-z0-9_$#]*$", RegexOptions.Compiled);

        /// <summary>
        /// SQL metnine eklenecek bir ad (kolon/tablo) yalnızca bir tanımlayıcı olabilir:
        /// harf ya da "_" ile başlar, harf, rakam, "_", "$", "#" içerir. Değilse ArgumentException.
        /// </summary>
        public static void AssertSqlInjection(string name)
        {
            if (name == null || !Identifier.IsMatch(name))
                throw new ArgumentException($"Invalid SQL identifier: '{name}'", nameof(name));
        }
    }
}

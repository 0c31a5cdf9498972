/*
 * Walks an exception's InnerException chain. One helper returns the deepest exception, and the
 * other joins every message in the chain into one string, with each inner message on its own line
 * behind an arrow that grows by two dashes per level.
 */
using System;
using System.Text;

namespace LanroNix.Utils.Extensions
{
    /// <summary>
    /// </summary>
    public static class ExceptionExtensions
    {
        /// <summary>
        /// </summary>
        /// <param name="ex"></param>
        /// <returns></returns>
        public static Exception GetLastInnerException(this Exception ex)
        {
            while (true)
            {
                // An exception with no inner exception is returned as it is.
                if (ex.InnerException == null)
                    return ex;
                ex = ex.InnerException;
            }
        }

        /// <summary>
        /// </summary>
        /// <param name="ex"></param>
        /// <returns></returns>
        public static string GetNestedMessageString(this Exception ex)
        {
            var msg = new StringBuilder(ex.Message);
            int i = 1;
            while (true)
            {
                if (ex.InnerException == null)
                    break;
                // For A wrapping B wrapping C, the result is "A", then "-->B", then "---->C" on
                // separate lines.
                msg.AppendLine().Append(new string('-', i * 2)).Append(">").Append(ex.InnerException.Message);
                i++;
                ex = ex.InnerException;
            }

            return msg.ToString();
        }
    }
}

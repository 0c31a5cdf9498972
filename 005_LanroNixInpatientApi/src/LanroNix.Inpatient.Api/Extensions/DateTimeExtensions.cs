/*
 * Clamps a DateTime to its calendar day, keeping its Kind.
 */
using System;

namespace LanroNix.Inpatient.Api.Extensions
{
    public static class DateTimeExtensions
    {
        // https://code-maze.com/start-and-end-of-day/
        public static DateTime StartOfDay(this DateTime date) => date.Date;

        /// <summary>
        /// Next midnight minus one tick gives 23:59:59.9999999 of the same day, an inclusive upper
        /// bound.
        /// </summary>
        public static DateTime EndOfDay(this DateTime date) => (date.Date).AddDays(1).AddTicks(-1);
    }
}

/*
 * Extension methods for DateTime, TimeSpan and date strings. They cover day, week, month and year
 * boundaries, weekday tests and stepping, rounding to an interval, and whole-unit differences.
 * They also build year/month/day and week/day difference text, calculate age, and parse or format
 * with fixed dd.MM.yyyy layouts. Every difference method first orders its two arguments with the
 * private Before/After helpers, so argument order never changes the result. The fractional result
 * is then floored through ToIntAlt or ToLongAlt. The text and age methods are built on top of
 * DaysBetween, WeeksBetween and YearsBetween.
 */
#region

using System;
using System.Globalization;
using LanroNix.Utils.Converter;
using LanroNix.Utils.Enums;
using LanroNix.Utils.Resources;

#endregion

namespace LanroNix.Utils.Extensions
{
    /// <summary>
    /// </summary>
    public static class DateTimeExtensions
    {
        /// <summary>
        /// </summary>
        /// <param name="value"></param>
        /// <returns></returns>
        private static int ToIntAlt(this double value)
        {
            // The value is floored before conversion, so 2.9 becomes 2 and -2.1 becomes -3. The
            // conversion itself is left to TypeConverter.
            double floorDb = Math.Floor(value);
            return TypeConverter.ConvertTo<int>(floorDb);
        }

        /// <summary>
        /// </summary>
        /// <param name="value"></param>
        /// <returns></returns>
        private static long ToLongAlt(this double value)
        {
            double floorDb = Math.Floor(value);
            return TypeConverter.ConvertTo<long>(floorDb);
        }

        /// <summary>
        /// </summary>
        /// <param name="value"></param>
        /// <returns></returns>
        private static int ToIntUst(this double value)
        {
            // Ceiling variant: 2.1 becomes 3, and a whole number such as 23.0 stays 23.
            double ceilDb = Math.Ceiling(value);
            return TypeConverter.ConvertTo<int>(ceilDb);
        }

        /// <summary>
        /// </summary>
        /// <param name="value"></param>
        /// <returns></returns>
        private static long ToLongUst(this double value)
        {
            double ceilDb = Math.Ceiling(value);
            return TypeConverter.ConvertTo<long>(ceilDb);
        }

        /// <summary>
        /// </summary>
        /// <param name="before"></param>
        /// <param name="after"></param>
        /// <returns></returns>
        private static DateTime Before(this DateTime before, DateTime after)
        {
            // This returns the earlier of the two values. When they are equal, the second argument
            // is returned, which is the same instant.
            return after > before ? before : after;
        }

        /// <summary>
        /// </summary>
        /// <param name="before"></param>
        /// <param name="after"></param>
        /// <returns></returns>
        private static TimeSpan Before(this TimeSpan before, TimeSpan after)
        {
            return after > before ? before : after;
        }

        /// <summary>
        /// </summary>
        /// <param name="after"></param>
        /// <param name="before"></param>
        /// <returns></returns>
        private static DateTime After(this DateTime after, DateTime before)
        {
            // This returns the later of the two values. Together with Before, it lets the Between
            // methods always subtract the earlier value from the later one.
            return after > before ? after : before;
        }

        /// <summary>
        /// </summary>
        /// <param name="after"></param>
        /// <param name="before"></param>
        /// <returns></returns>
        private static TimeSpan After(this TimeSpan after, TimeSpan before)
        {
            return after > before ? after : before;
        }

        /// <summary>
        /// </summary>
        /// <param name="date"></param>
        /// <returns></returns>
        public static bool IsWeekend(this DateTime date)
        {
            return date.DayOfWeek == DayOfWeek.Saturday || date.DayOfWeek == DayOfWeek.Sunday;
        }

        /// <summary>
        /// </summary>
        /// <param name="date"></param>
        /// <returns></returns>
        public static bool IsWeekDay(this DateTime date)
        {
            return !IsWeekend(date);
        }

        /// <summary>
        /// </summary>
        /// <param name="date"></param>
        /// <returns></returns>
        public static DateTime EndOfDay(this DateTime date)
        {
            // Midnight of the next day minus one tick. For 2024-03-05 14:00 this gives 2024-03-05
            // 23:59:59.9999999.
            return date.Date.AddDays(1).AddTicks(-1);
        }

        /// <summary>
        /// </summary>
        /// <param name="date"></param>
        /// <returns></returns>
        public static DateTime StartOfDay(this DateTime date)
        {
            return date.Date;
        }

        /// <summary>
        /// </summary>
        /// <param name="date"></param>
        /// <returns></returns>
        public static DateTime StartOfMonth(this DateTime date)
        {
            return new DateTime(date.Year, date.Month, 1).StartOfDay();
        }

        /// <summary>
        /// </summary>
        /// <param name="date"></param>
        /// <returns></returns>
        public static DateTime EndOfMonth(this DateTime date)
        {
            // This steps into the next month, back to its first day, then back one day. For
            // 2024-01-31 that is 2024-02-29, then 2024-02-01, then 2024-01-31 23:59:59.9999999.
            // AddMonths clamps the day, so month length does not matter.
            return date.AddMonths(1).StartOfMonth().AddDays(-1).EndOfDay();
        }

        /// <summary>
        /// </summary>
        /// <param name="date"></param>
        /// <returns></returns>
        public static DateTime StartOfYear(this DateTime date)
        {
            return new DateTime(date.Year, 1, 1).StartOfDay();
        }

        /// <summary>
        /// </summary>
        /// <param name="date"></param>
        /// <returns></returns>
        public static DateTime EndOfYear(this DateTime date)
        {
            // Every year ends on 31 December, so that date is built directly and moved to the last
            // tick of the day.
            return new DateTime(date.Year, 12, 31).EndOfDay();
        }

        /// <summary>
        /// </summary>
        /// <param name="date"></param>
        /// <returns></returns>
        /// <exception cref="ArgumentOutOfRangeException"></exception>
        public static Gunler DayOfWeekGunler(this DateTime date)
        {
            // Maps .NET's DayOfWeek onto the project's Gunler enum, one case per day. A value
            // outside the seven defined days throws ArgumentOutOfRangeException.
            switch (date.DayOfWeek)
            {
                case DayOfWeek.Sunday:
                    return Gunler.Pazar;
                case DayOfWeek.Monday:
                    return Gunler.Pazartesi;
                case DayOfWeek.Tuesday:
                    return Gunler.Sali;
                case DayOfWeek.Wednesday:
                    return Gunler.Carsamba;
                case DayOfWeek.Thursday:
                    return Gunler.Persembe;
                case DayOfWeek.Friday:
                    return Gunler.Cuma;
                case DayOfWeek.Saturday:
                    return Gunler.Cumartesi;
                default:
                    throw new ArgumentOutOfRangeException();
            }
        }

        /// <summary>
        /// </summary>
        /// <param name="date"></param>
        /// <param name="startDayOfWeek"></param>
        /// <returns></returns>
        public static DateTime StartOfWeek(this DateTime date, DayOfWeek startDayOfWeek = DayOfWeek.Monday)
        {
            // This steps back one day per recursive call until the day matches startDayOfWeek, so
            // there are at most six steps. For Thursday with the default of Monday, the result is
            // the Monday three days earlier, at midnight.
            DateTime d = date.StartOfDay();
            if (d.DayOfWeek == startDayOfWeek)
                return d;
            return StartOfWeek(d.AddDays(-1), startDayOfWeek);
        }

        /// <summary>
        /// </summary>
        /// <param name="date"></param>
        /// <param name="startDayOfWeek"></param>
        /// <returns></returns>
        public static DateTime EndOfWeek(this DateTime date, DayOfWeek startDayOfWeek = DayOfWeek.Monday)
        {
            DateTime d = date.StartOfDay();
            // The week ends on the day before startDayOfWeek. This steps forward until tomorrow is
            // the start day. For Thursday with the default of Monday, the result is Sunday
            // 23:59:59.9999999.
            if (d.AddDays(1).DayOfWeek == startDayOfWeek)
                return d.EndOfDay();
            return EndOfWeek(d.AddDays(1), startDayOfWeek);
        }

        /// <summary>
        /// </summary>
        /// <param name="date"></param>
        /// <param name="timeSpan"></param>
        /// <returns></returns>
        public static DateTime RoundToNearest(this DateTime date, TimeSpan timeSpan)
        {
            bool roundUp = false;
            // A timeSpan of zero ticks makes this modulo throw DivideByZeroException.
            long remainder = date.Ticks % timeSpan.Ticks;
            if (remainder != 0)
                if (remainder < timeSpan.Ticks / 2)
                    roundUp = true;
            // (Ticks + span - 1) / span is integer ceiling division. Multiplying it back by the
            // span gives the target tick. A date already on a boundary has remainder 0 and stays
            // where it is.
            long delta = (((date.Ticks + timeSpan.Ticks - 1) / timeSpan.Ticks) - (roundUp ? 1 : 0)) * timeSpan.Ticks;
            long rounded = delta - date.Ticks;
            return date.AddTicks(rounded);
        }

        /// <summary>
        /// </summary>
        /// <param name="date"></param>
        /// <returns></returns>
        public static double MillisecondsSince1970(this DateTime date)
        {
            // DateTime.Subtract compares raw ticks and ignores Kind. A local time is measured as
            // if its wall clock were UTC, and the result is fractional milliseconds.
            return date.Subtract(new DateTime(1970, 1, 1, 0, 0, 0)).TotalMilliseconds;
        }

        /// <summary>
        /// </summary>
        /// <param name="date"></param>
        /// <returns></returns>
        public static DateTime NextWeekDay(this DateTime date)
        {
            // Friday and Saturday both jump to Monday, and every other day moves one day forward.
            // The time of day is kept.
            double deger = date.DayOfWeek switch
            {
                DayOfWeek.Friday => 3d,
                DayOfWeek.Saturday => 2d,
                _ => 1d
            };
            return date.AddDays(deger);
        }

        /// <summary>
        /// </summary>
        /// <param name="date"></param>
        /// <returns></returns>
        public static DateTime PreviousWeekDay(this DateTime date)
        {
            // Monday and Sunday both jump back to Friday, and every other day moves one day back.
            double deger = date.DayOfWeek switch
            {
                DayOfWeek.Monday => -3d,
                DayOfWeek.Sunday => -2d,
                _ => -1d
            };
            return date.AddDays(deger);
        }

        /// <summary>
        /// </summary>
        /// <param name="before"></param>
        /// <param name="after"></param>
        /// <returns></returns>
        public static long SecondsBetween(this DateTime before, DateTime after)
        {
            // The earlier and later values are picked first, so the difference is never negative.
            // The whole seconds are then floored: 59.9 seconds returns 59.
            DateTime d1 = before.Before(after);
            DateTime d2 = after.After(before);
            double deger = d2.Subtract(d1).TotalSeconds;
            return deger.ToLongAlt();
        }

        /// <summary>
        /// </summary>
        /// <param name="before"></param>
        /// <param name="after"></param>
        /// <returns></returns>
        public static long SecondsBetween(this TimeSpan before, TimeSpan after)
        {
            TimeSpan d1 = before.Before(after);
            TimeSpan d2 = after.After(before);
            double deger = d2.Subtract(d1).TotalSeconds;
            return deger.ToLongAlt();
        }

        /// <summary>
        /// </summary>
        /// <param name="before"></param>
        /// <param name="after"></param>
        /// <returns></returns>
        public static long MinutesBetween(this DateTime before, DateTime after)
        {
            DateTime d1 = before.Before(after);
            DateTime d2 = after.After(before);
            double deger = d2.Subtract(d1).TotalMinutes;
            return deger.ToLongAlt();
        }

        /// <summary>
        /// </summary>
        /// <param name="before"></param>
        /// <param name="after"></param>
        /// <returns></returns>
        public static long MinutesBetween(this TimeSpan before, TimeSpan after)
        {
            TimeSpan d1 = before.Before(after);
            TimeSpan d2 = after.After(before);
            double deger = d2.Subtract(d1).TotalMinutes;
            return deger.ToLongAlt();
        }

        /// <summary>
        /// </summary>
        /// <param name="before"></param>
        /// <param name="after"></param>
        /// <returns></returns>
        public static long HoursBetween(this TimeSpan before, TimeSpan after)
        {
            // TimeSpans are ordered like dates here. Between 01:30 and 04:10 the result is 2
            // hours, because 2.67 is floored.
            TimeSpan d1 = before.Before(after);
            TimeSpan d2 = after.After(before);
            double deger = (d2 - d1).TotalHours;
            return deger.ToLongAlt();
        }

        /// <summary>
        /// </summary>
        /// <param name="before"></param>
        /// <param name="after"></param>
        /// <returns></returns>
        public static long HoursBetween(this DateTime before, DateTime after)
        {
            DateTime d1 = before.Before(after);
            DateTime d2 = after.After(before);
            double deger = d2.Subtract(d1).TotalHours;
            return deger.ToLongAlt();
        }

        /// <summary>
        /// </summary>
        /// <param name="before"></param>
        /// <param name="after"></param>
        /// <returns></returns>
        public static int DaysBetween(this DateTime before, DateTime after)
        {
            // Time of day is dropped before subtracting. From 2024-01-01 23:00 to 2024-01-02 01:00
            // is therefore 1 day, although only two hours pass.
            DateTime d1 = before.Before(after).Date;
            DateTime d2 = after.After(before).Date;
            double deger = (d2.Date - d1.Date).TotalDays;
            return deger.ToIntAlt();
        }

        /// <summary>
        /// İki tarih arasındaki tam gün sayısı (saatler dikkate alınmaz, sıra önemsiz); DaysBetween ile aynı.
        /// </summary>
        /// <param name="before"></param>
        /// <param name="after"></param>
        /// <returns></returns>
        public static int DaysBetweenDates(this DateTime before, DateTime after)
        {
            return before.DaysBetween(after);
        }

        /// <summary>
        /// </summary>
        /// <param name="before"></param>
        /// <param name="after"></param>
        /// <returns></returns>
        public static int WeeksBetween(this DateTime before, DateTime after)
        {
            DateTime d1 = before.Before(after).Date;
            DateTime d2 = after.After(before).Date;
            // Whole days are divided by 7 and floored: 20 days gives 2 weeks.
            double deger = (d2.Date - d1.Date).TotalDays / 7.0;
            return deger.ToIntAlt();
        }

        /// <summary>
        /// </summary>
        /// <param name="before"></param>
        /// <param name="after"></param>
        /// <returns></returns>
        public static int YearsBetween(this DateTime before, DateTime after)
        {
            DateTime d1 = before.Before(after).Date;
            DateTime d2 = after.After(before).Date;
            // This adds the day difference to 0001-01-01 and reads off how many calendar years
            // were passed. For 2000-03-01 to 2010-03-01 the difference is 3652 days, which lands
            // on 0011-01-01, giving 10. The leap years counted are those after year 1, not those
            // in the real span.
            DateTime d3 = new DateTime(1, 1, 1);
            TimeSpan fark = d2.Date - d1.Date;
            return (d3 + fark).Year - 1;
        }

        /// <summary>
        /// </summary>
        /// <param name="before"></param>
        /// <param name="after"></param>
        /// <param name="culture"></param>
        /// <returns></returns>
        public static string IkiTarihArasiYilAyGun(this DateTime before, DateTime after, string culture = "tr")
        {
            DateTime d1 = before.Before(after).Date;
            DateTime d2 = after.After(before).Date;
            int yil = d1.YearsBetween(d2.Date);
            int toplamgun = d1.DaysBetween(d2.Date);
            // Years are taken off as 365.25 days each, and months are then counted as 30.4375 days
            // each, with each step floored. For 2000-01-01 to 2001-03-15: 439 days, 1 year, 439 -
            // 365.25 = 73.75, floored to 73. Then 73 / 30.4375 gives 2 months, and 73 - 60.875 =
            // 12.125 gives 12 days. Math.Max keeps the remaining days from going below zero.
            toplamgun = Math.Max(0, (toplamgun - yil * 365.25).ToIntAlt());
            int ay = (toplamgun / 30.4375).ToIntAlt();
            toplamgun = (toplamgun - ay * 30.4375).ToIntAlt();
            // The format text is looked up by key for the given culture, with the Turkish pattern
            // passed as the default. Placeholders 0, 1 and 2 receive years, months and days.
            return string.Format(ResHelper.GetStringDll("YILAYGUN", "{0} Yıl {1} Ay {2} Gün", culture), yil, ay, toplamgun);
        }

        /// <summary>
        /// </summary>
        /// <param name="before"></param>
        /// <param name="after"></param>
        /// <param name="culture"></param>
        /// <returns></returns>
        public static string IkiTarihArasiHaftaGun(this DateTime before, DateTime after, string culture = "tr")
        {
            DateTime d1 = before.Before(after).Date;
            DateTime d2 = after.After(before).Date;
            int hafta = d1.WeeksBetween(d2);
            // The days left after whole weeks, always 0 to 6. For 17 days this gives 2 weeks and 3
            // days.
            int toplamgun = d1.DaysBetween(d2) - hafta * 7;
            return string.Format(ResHelper.GetStringDll("HAFTAGUN", "{0} Hafta {1} Gün", culture), hafta, toplamgun);
        }

        /// <summary>
        /// </summary>
        /// <param name="dogumTarihi"></param>
        /// <param name="now"></param>
        /// <param name="usteYuvarla"></param>
        /// <returns></returns>
        public static int YasHesapla(this DateTime dogumTarihi, DateTime now, bool usteYuvarla)
        {
            DateTime d1 = dogumTarihi.Date;
            DateTime d2 = now.Date;
            // Completed years: the difference in year numbers, less one if this year's birthday
            // has not yet come. AddYears moves a 29 February birthday to 28 February in non-leap
            // years.
            int yil = d2.Year - d1.Year - (d1.AddYears(d2.Year - d1.Year) > d2 ? 1 : 0);
            // The days since the last birthday are added as a fraction of 365.25. Born 2000-06-15
            // and now 2024-01-10: 23 years plus 209 days, about 23.57. This floors to 23, or
            // rounds up to 24 when usteYuvarla is set. On the birthday itself the fraction is 0,
            // so both modes agree.
            double deger = yil + d1.AddYears(yil).DaysBetween(d2) / 365.25;
            return usteYuvarla ? deger.ToIntUst() : deger.ToIntAlt();
        }

        /// <summary>
        /// Yaş (yıl). asMonthAndYearText: yıl, IkiTarihArasiYilAyGun metnindeki yıl sayısı (tamamlanan takvim yılı) olarak hesaplanır.
        /// </summary>
        /// <param name="dogumTarihi"></param>
        /// <param name="now"></param>
        /// <param name="usteYuvarla"></param>
        /// <param name="asMonthAndYearText"></param>
        /// <returns></returns>
        public static int YasHesapla(this DateTime dogumTarihi, DateTime now, bool usteYuvarla = false, bool asMonthAndYearText = false)
        {
            // The three-argument call below binds to the other overload, because C# prefers a
            // candidate that needs no omitted optional parameters. It does not call this method
            // again.
            return asMonthAndYearText
                ? dogumTarihi.YearsBetween(now)
                : dogumTarihi.YasHesapla(now, usteYuvarla);
        }

        /// <summary>
        /// </summary>
        /// <param name="aTarih"></param>
        /// <param name="aDefaultDateTime"></param>
        /// <param name="aFormat"></param>
        /// <returns></returns>
        public static DateTime GetDateTimeK(this string aTarih, DateTime aDefaultDateTime, string aFormat = "dd.MM.yyyy HH:mm:ss")
        {
            // Any input that GetDateTimeN cannot turn into a date, including a too-short string,
            // falls back to aDefaultDateTime.
            return aTarih.GetDateTimeN(aDefaultDateTime, aFormat) ?? aDefaultDateTime;
        }

        /// <summary>
        /// </summary>
        /// <param name="aTarih"></param>
        /// <param name="aDefaultDateTime"></param>
        /// <param name="aFormat"></param>
        /// <returns></returns>
        public static DateTime? GetDateTimeN(this string aTarih, DateTime? aDefaultDateTime, string aFormat = "dd.MM.yyyy HH:mm:ss")
        {
            try
            {
                // Strings under 10 characters skip parsing. A null string throws
                // NullReferenceException on .Length, which the catch below turns into the default.
                // DateTime.Parse is used rather than ParseExact, so aFormat only sets the short
                // date pattern and the '.' separator that the parser consults.
                return aTarih.Length < 10
                    ? aDefaultDateTime
                    : DateTime.Parse(aTarih,
                        new DateTimeFormatInfo
                        {
                            ShortDatePattern = aFormat,
                            DateSeparator = "."
                        });
            }
            catch (Exception)
            {
                return aDefaultDateTime;
            }
        }

        /// <summary>
        /// </summary>
        /// <param name="aTarih"></param>
        /// <param name="aFormat"></param>
        /// <returns></returns>
        public static string GetStrDateK(this DateTime aTarih, string aFormat = "dd.MM.yyyy")
        {
            return ((DateTime?)aTarih).GetStrDateK(aFormat);
        }

        /// <summary>
        /// </summary>
        /// <param name="aTarih"></param>
        /// <param name="aFormat"></param>
        /// <returns></returns>
        public static string GetStrDateK(this DateTime? aTarih, string aFormat = "dd.MM.yyyy")
        {
            // A null date gives an empty string, not an exception. The format is applied with the
            // current culture.
            return aTarih?.ToString(aFormat) ?? "";
        }

        /// <summary>
        /// </summary>
        /// <param name="aTarih"></param>
        /// <param name="aFormat"></param>
        /// <returns></returns>
        public static string GetStrDateTimeK(this DateTime aTarih, string aFormat = "dd.MM.yyyy HH:mm:ss")
        {
            return ((DateTime?)aTarih).GetStrDateTimeK(aFormat);
        }

        /// <summary>
        /// </summary>
        /// <param name="aTarih"></param>
        /// <param name="aFormat"></param>
        /// <returns></returns>
        public static string GetStrDateTimeK(this DateTime? aTarih, string aFormat = "dd.MM.yyyy HH:mm:ss")
        {
            return aTarih?.ToString(aFormat) ?? "";
        }

        /// <summary>
        /// </summary>
        /// <param name="aTarih"></param>
        /// <param name="aFormat"></param>
        /// <returns></returns>
        public static string GetStrTimeK(this DateTime aTarih, string aFormat = "HH:mm:ss")
        {
            return ((DateTime?)aTarih).GetStrTimeK(aFormat);
        }

        /// <summary>
        /// </summary>
        /// <param name="aTarih"></param>
        /// <param name="aFormat"></param>
        /// <returns></returns>
        public static string GetStrTimeK(this DateTime? aTarih, string aFormat = "HH:mm:ss")
        {
            return aTarih?.ToString(aFormat) ?? "";
        }

        /// <summary>
        /// </summary>
        /// <param name="aDate"></param>
        /// <param name="aTime"></param>
        /// <returns></returns>
        public static DateTime SetTimeK(this DateTime aDate, DateTime aTime)
        {
            // Keeps the date part of aDate and the hour, minute and second of aTime. Milliseconds
            // are dropped, and Kind is taken from aTime.
            return new DateTime(aDate.Year, aDate.Month, aDate.Day, aTime.Hour, aTime.Minute, aTime.Second, aTime.Kind);
        }
    }
}

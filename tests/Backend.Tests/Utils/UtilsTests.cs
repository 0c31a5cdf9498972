/*
 * Tests utility helpers from the library. These are the enum bit set over Gunler, date arithmetic
 * and Turkish date formatting, string casing and XML cleaning, and helpers for exceptions and enum
 * descriptions. The local VardiyaTuru enum, with one described member and one plain member, is the
 * fixture for the description lookup. Every test is self-contained and calls only static or
 * extension members, apart from EnumSet instances.
 */
using System.ComponentModel;
using TypeConverter = LanroNix.Utils.Converter.TypeConverter;
using LanroNix.Utils;
using LanroNix.Utils.Converter;
using LanroNix.Utils.Enums;
using LanroNix.Utils.Extensions;
using LanroNix.Utils.Types;
using Xunit;

namespace Backend.Tests.Utils;

public enum VardiyaTuru
{
    /// <summary>
    /// Gece has no Description attribute, so GetDescription is expected to return null for it.
    /// </summary>
    [Description("Gündüz vardiyası")] Gunduz,
    Gece
}

public class EnumSetTests
{
    [Fact]
    public void EnumSet_StoresDaysAsBitsAndReadsThemBackFromTheNumber()
    {
        var mesai = new EnumSet<Gunler>(Gunler.Pazartesi, Gunler.Cuma);

        Assert.Equal(34, mesai.GetValue()); // 2^1 + 2^5
        // Building from the number 34 must give back the same members, in enum order.
        Assert.Equal(new[] { Gunler.Pazartesi, Gunler.Cuma }, new EnumSet<Gunler>(34L).GetList());
        Assert.Equal("[Pazartesi,Cuma]", mesai.ToString());
        Assert.True(mesai == 34L);
        // Passing true sets all seven day bits: 2^0 through 2^6, which sum to 127.
        Assert.Equal(127, new EnumSet<Gunler>(true).GetValue());
        // Cardinality is the number of members in the set, two here.
        Assert.Equal(2, mesai.Cardinality); // it counted every day of the enum
        // Sets with the same members added in another order must hash and compare equal.
        Assert.Contains(new EnumSet<Gunler>(Gunler.Cuma, Gunler.Pazartesi), new HashSet<EnumSet<Gunler>> { mesai }); // equal sets hash alike
    }

    [Fact]
    public void EnumSet_OperatorsBuildNewSetsAndLeaveTheOperandsAlone()
    {
        var a = new EnumSet<Gunler>(Gunler.Pazartesi, Gunler.Sali, Gunler.Carsamba);
        var b = new EnumSet<Gunler>(Gunler.Carsamba, Gunler.Persembe);

        Assert.Equal("[Pazartesi,Sali,Carsamba,Persembe]", (a | b).ToString());
        Assert.Equal("[Carsamba]", (a & b).ToString());
        Assert.Equal("[Pazartesi,Sali]", (a - b).ToString());
        Assert.Equal("[Sali,Carsamba,Persembe]", (b + Gunler.Sali).ToString());
        // a still holds 2 + 4 + 8 after the operators, which shows none of them changed it.
        Assert.Equal(2 + 4 + 8, a.GetValue());
        Assert.True(a.Contains(new EnumSet<Gunler>(Gunler.Pazartesi, Gunler.Sali)));
        Assert.False(a.Contains(b));
        // Passing a null set to Contains gives false, not an exception.
        Assert.False(a.Contains((EnumSet<Gunler>)null));
        // Removing bit value 12 (4 + 8) drops Sali and Carsamba. That empties the copy, while a
        // itself keeps its members.
        Assert.True(new EnumSet<Gunler>(a).Remove(Gunler.Pazartesi).Remove(12L) == new EnumSet<Gunler>());
        Assert.False(new EnumSet<Gunler>().HasValue());
    }

    [Fact]
    public void EnumSet_RejectsATypeThatIsNotAnEnum()
    {
        // A non-enum type argument is rejected at construction.
        Assert.Throws<ApplicationException>(() => new EnumSet<int>());
    }
}

public class DateHelperTests
{
    private static readonly DateTime Carsamba = new(2024, 5, 8, 13, 45, 30); // a Wednesday

    [Fact]
    public void CalendarBounds_OfADay()
    {
        // Weeks start on Monday by default. An explicit Sunday start moves the start back one more
        // day.
        Assert.Equal(new DateTime(2024, 5, 6), Carsamba.StartOfWeek());
        // The end of the week is the tick just before the following Monday begins.
        Assert.Equal(new DateTime(2024, 5, 12).AddDays(1).AddTicks(-1), Carsamba.EndOfWeek());
        Assert.Equal(new DateTime(2024, 5, 5), Carsamba.StartOfWeek(DayOfWeek.Sunday));
        Assert.Equal(new DateTime(2024, 3, 1).AddTicks(-1), new DateTime(2024, 2, 10).EndOfMonth()); // leap year
        Assert.Equal(new DateTime(2024, 1, 1), Carsamba.StartOfYear());
        Assert.Equal(Gunler.Carsamba, Carsamba.DayOfWeekGunler());
        Assert.Equal(Gunler.Pazar, new DateTime(2024, 5, 12).DayOfWeekGunler());
        Assert.False(Carsamba.IsWeekend());
    }

    [Theory]
    [InlineData("2024-05-10", "2024-05-13", "2024-05-09")] // Friday
    [InlineData("2024-05-11", "2024-05-13", "2024-05-10")] // Saturday
    [InlineData("2024-05-12", "2024-05-13", "2024-05-10")] // Sunday
    [InlineData("2024-05-13", "2024-05-14", "2024-05-10")] // Monday
    public void WeekDays_SkipTheWeekend(string day, string next, string previous)
    {
        // From Friday or the weekend the next weekday is Monday. From Saturday, Sunday or Monday
        // the previous weekday is Friday.
        Assert.Equal(DateTime.Parse(next), DateTime.Parse(day).NextWeekDay());
        Assert.Equal(DateTime.Parse(previous), DateTime.Parse(day).PreviousWeekDay());
    }

    [Theory]
    [InlineData("10:07:29", "10:00")]
    [InlineData("10:07:30", "10:15")]
    [InlineData("10:15:00", "10:15")]
    public void RoundToNearest_RoundsHalfUp(string time, string expected)
    {
        var day = new DateTime(2024, 5, 8);

        // Quarter-hour rounding: 7:29 past is under the 7:30 midpoint and rounds down, while
        // exactly 7:30 rounds up.
        Assert.Equal(day + TimeSpan.Parse(expected), (day + TimeSpan.Parse(time)).RoundToNearest(TimeSpan.FromMinutes(15)));
    }

    [Fact]
    public void Between_CountsWholeUnitsWhicheverDateComesFirst()
    {
        var later = new DateTime(2025, 6, 10, 9, 0, 0);

        Assert.Equal(398, Carsamba.DaysBetween(later));
        Assert.Equal(398, later.DaysBetween(Carsamba));
        Assert.Equal(398, Carsamba.DaysBetweenDates(later));
        // Whole weeks: 398 / 7 ≈ 56.9, which gives 56.
        Assert.Equal(56, Carsamba.WeeksBetween(later));
        Assert.Equal(1, later.YearsBetween(Carsamba));
        Assert.Equal(9547, Carsamba.HoursBetween(later));         // 9547.25 h, floored
        // 8:00 minus 6:30:59 is 89 minutes and 1 second, which gives 89.
        Assert.Equal(89, new TimeSpan(8, 0, 0).MinutesBetween(new TimeSpan(6, 30, 59)));
        // The earlier date comes second here, and the result is still a positive 1800.
        Assert.Equal(1800, Carsamba.SecondsBetween(Carsamba.AddMinutes(-30)));
    }

    [Fact]
    public void Spans_AreWrittenWithTheTextsOfTheEmbeddedResource()
    {
        var dogum = new DateTime(2020, 1, 1);

        Assert.Equal("2 Yıl 3 Ay 9 Gün", dogum.IkiTarihArasiYilAyGun(new DateTime(2022, 4, 12)));
        Assert.Equal("1 Yıl 0 Ay 0 Gün", new DateTime(2021, 3, 1).IkiTarihArasiYilAyGun(new DateTime(2022, 3, 1))); // was "1 Yıl -1 Ay 29 Gün"
        Assert.Equal("5 Hafta 3 Gün", dogum.IkiTarihArasiHaftaGun(new DateTime(2020, 2, 8)));
        // Passing the "en" culture still gives the Turkish texts shown.
        Assert.Equal("5 Hafta 3 Gün", dogum.IkiTarihArasiHaftaGun(new DateTime(2020, 2, 8), "en"));
    }

    [Theory]
    [InlineData("2000-03-01", "2024-02-29", false, 23)]
    [InlineData("2000-03-01", "2024-02-29", true, 24)]
    [InlineData("2000-03-01", "2024-03-01", false, 24)]
    [InlineData("2021-05-06", "2022-05-06", false, 1)] // on the birthday: 365 / 365.25 was floored to 0
    public void YasHesapla_FloorsOrCeilsTheAgeInYears(string birth, string now, bool up, int age)
    {
        // When one day is missing before a birthday, the age floors to one year less and ceilings
        // to one year more.
        Assert.Equal(age, DateTime.Parse(birth).YasHesapla(DateTime.Parse(now), up));
    }

    [Theory]
    [InlineData("25.12.2024 10:30:00", "2024-12-25 10:30:00")]
    [InlineData("05.12.2024", "2024-12-05")]      // day first
    [InlineData("12.2024", null)]                  // too short
    [InlineData("31.02.2024 00:00:00", null)]      // no such day
    [InlineData(null, null)]
    public void GetDateTimeN_ReadsTurkishDatesOrFallsBack(string text, string expected)
    {
        // Text is read day-first with dots. Short, impossible or null text gives the fallback:
        // null for the N variant and the given default for the K variant.
        Assert.Equal(expected == null ? null : DateTime.Parse(expected), text.GetDateTimeN(null));
        Assert.Equal(expected == null ? DateTime.MinValue : DateTime.Parse(expected), text.GetDateTimeK(DateTime.MinValue));
    }

    [Fact]
    public void GetStr_WritesTurkishFormatsAndEmptyForNull()
    {
        Assert.Equal("08.05.2024", Carsamba.GetStrDateK());
        Assert.Equal("08.05.2024 13:45:30", Carsamba.GetStrDateTimeK());
        Assert.Equal("13:45:30", Carsamba.GetStrTimeK());
        Assert.Equal("", ((DateTime?)null).GetStrDateTimeK());
        // Keeps the date of the first value and takes the time of day from the argument.
        Assert.Equal(new DateTime(2024, 1, 2, 13, 45, 30), new DateTime(2024, 1, 2).SetTimeK(Carsamba));
    }
}

public class StringHelperTests
{
    [Theory]
    [InlineData("XMLParser", "XmlParser", "xmlParser")]
    [InlineData("HASTA", "Hasta", "hasta")]
    [InlineData("protokol_no", "Protokolno", "protokolno")]
    [InlineData("ID", "Id", "id")]
    [InlineData("_", "Null", "null")]
    public void PascalAndCamelCase(string text, string pascal, string camel)
    {
        // The expected values show that an underscore is dropped without starting a new word, and
        // that input reduced to nothing becomes "Null".
        Assert.Equal(pascal, text.ToPascalCase());
        Assert.Equal(camel, text.ToCamelCase());
    }

    [Theory]
    [InlineData("a\u0001b\u0008c", "abc")]            // control characters XML cannot hold
    [InlineData("Tab\tve satır\r\n", "Tab\tve satır\r\n")]
    [InlineData("x&#x1;y&#x41;", "xy&#x41;")]         // escaped invalid character reference
    [InlineData(null, "")]
    public void RemoveInvalidCharacter_KeepsOnlyXmlCharacters(string text, string expected)
    {
        // Control characters and the character reference &#x1; are removed. Tab, carriage return,
        // line feed and the valid &#x41; remain, and null becomes an empty string.
        Assert.Equal(expected, text.RemoveInvalidCharacter());
    }

    [Fact]
    public void ExceptionAndEnumHelpers()
    {
        var ex = new InvalidOperationException("dış", new ArgumentException("orta", new IOException("iç")));

        Assert.Equal("iç", ex.GetLastInnerException().Message);
        // Each level of inner exception goes on a new line, with an arrow that grows by two dashes
        // per depth.
        Assert.Equal($"dış{Environment.NewLine}-->orta{Environment.NewLine}---->iç", ex.GetNestedMessageString());
        Assert.Equal("Gündüz vardiyası", VardiyaTuru.Gunduz.GetDescription());
        Assert.Null(VardiyaTuru.Gece.GetDescription());
    }
}

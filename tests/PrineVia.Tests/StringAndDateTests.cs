/*
 * Tests the string and date extension helpers: parsing with fallbacks, code-prefix checks, text
 * shaping, time tokens and path containment. It also covers work-day arithmetic and conversions
 * between dates or times and packed integers such as yyyyMMdd and hhmm. Each assertion pairs one
 * input with the exact result it should produce.
 */
using System.Globalization;
using PrineVia.Global;
using Xunit;

namespace PrineVia.Tests;

public class StringExtensionsTests
{
    [Theory]
    [InlineData("True", false, true, true)]
    [InlineData("y-Yes", false, true, true)]
    [InlineData("J-Ja", false, true, true)]
    [InlineData("n-No", true, false, false)]
    [InlineData("maybe", true, true, null)]
    public void ToBoolean_ReadsBoolOrYesNoPrefixElseDefault(string s, bool def, bool expected, bool? strict)
    {
        // With a default, unrecognised text returns that default. Without one, it returns null.
        // Text is recognised when it parses as a bool or starts with a y, J or n code before '-'.
        Assert.Equal(expected, s.ToBoolean(def));
        Assert.Equal(strict, s.ToBoolean());
    }

    [Fact]
    public void NumberAndDateConversions_ParseOrFallBack()
    {
        CultureInfo.CurrentCulture = CultureInfo.InvariantCulture;
        // "3.5" is not an integer, so it falls back to 4, and empty text falls back to 9.
        Assert.Equal((12.5m, 7m, -3, 4, 0.25, 9d), ("12.5".ToDecimal(), "x".ToDecimal(7), "-3".ToInt32(), "3.5".ToInt32(4), "0.25".ToDouble(), "".ToDouble(9)));
        // The exact format accepts the leap day but returns null for the impossible 30 February.
        Assert.Equal(new DateTime(2024, 2, 29), "29.02.2024".ToDateTime("dd.MM.yyyy"));
        Assert.Null("30.02.2024".ToDateTime("dd.MM.yyyy"));
        Assert.False("2024-13-01".IsDateTime());
    }

    [Fact]
    public void CodeValidation_ChecksPrefixAgainstList()
    {
        // The code before '-' must appear in the comma list. Bare "AB" with no dash fails, and
        // empty text passes only when the last flag is true.
        Assert.Equal((true, false, false, true), ("AB-Text".IsEnum("AB,CD", false), "XY-Text".IsEnum("AB,CD", false), "AB".IsEnum("AB", false), "".IsEnum("AB", true)));
        // "cd" matches CD, so the match ignores case.
        Assert.Equal((true, false), ("cd".IsValidValue("AB,CD", false), "".IsValidValue("AB", false)));
        // The code is the text before " - ". Text with no dash returns the supplied fallback.
        Assert.Equal(("AB", "?"), ("AB - Text".GetCode(), "Text".GetCode("?")));
        Assert.Equal((true, false, true), ("n-Nein".IsYesNo(), "X-".IsYesNo(), ((string)null).IsYesNo(acceptEmpty: true)));
    }

    [Theory]
    [InlineData(null, 1, 5, false, false)]
    [InlineData(null, 0, 5, false, true)]
    [InlineData("abcdef", 1, 5, true, true)]
    [InlineData("abcdef", 1, 5, false, false)]
    public void InRange_ChecksLength(string s, int min, int max, bool ignoreOversize, bool expected)
        => Assert.Equal(expected, s.InRange(min, max, ignoreOversize));

    [Fact]
    public void TextShaping_LimitsReplacesAndMatches()
    {
        // Limit cuts without a marker. Truncate keeps the total at the limit including "...", so
        // "abcdefgh" with 5 gives "ab...".
        Assert.Equal(("def", "abc", "ab...", "abc"), (((string)null).Limit(5, "def"), "abcdef".Limit(3), "abcdefgh".Truncate(5), "abc".Truncate(5)));
        // Umlauts become two letters, '&' is removed and leaves a double space, and the en dash
        // becomes '-'.
        Assert.Equal("Mueller  Soehne - Ae", "Müller & Söhne – Ä".ReplaceSpecialChars());
        // The value is trimmed, a leading % is added and the existing trailing % is kept. Empty
        // text becomes "%".
        Assert.Equal(("%ab%", "%"), (" ab% ".ToSqlLike(onStart: true), "".ToSqlLike()));
        // '_' matches one character, '%' matches any run and '.' is literal, so "A1x" fails.
        Assert.Equal((true, false), ("A1.x".Like("A_.%"), "A1x".Like("A_.%")));
        // Each '#' consumes one digit, and the other mask characters are copied.
        Assert.Equal("12.34-5", "12345".FormatWithMask("##.##-#"));
    }

    [Fact]
    public void Timetoken_ValidUntilExpiry()
    {
        // Only a token from GetTimetoken validates. A zero-filled string and a short string both
        // fail.
        Assert.Equal((true, false, false), (StringExtensions.ValidateTimetoken(StringExtensions.GetTimetoken(5)), StringExtensions.ValidateTimetoken(new string('0', 30)), StringExtensions.ValidateTimetoken("123")));
    }

    [Fact]
    public void NormalizePath_StaysInsideBase()
    {
        Assert.Equal(Path.Combine(Path.GetTempPath(), "a"), "a".NormalizePath(Path.GetTempPath()));
        // A relative path that resolves outside the base directory throws ArgumentException.
        Assert.Throws<ArgumentException>(() => "../outside".NormalizePath(Path.GetTempPath()));
    }
}

public class DateTimeExtensionsTests
{
    [Theory]
    [InlineData("2024-03-15", 1, null, "2024-03-18")]
    [InlineData("2024-03-18", -1, null, "2024-03-15")]
    [InlineData("2024-03-15", 2, "2024-03-18", "2024-03-20")]
    public void AddWorkDays_SkipsWeekendsAndHolidays(string from, int days, string holiday, string expected)
    {
        var holidays = holiday == null ? null : new List<DateTime> { DateTime.Parse(holiday, CultureInfo.InvariantCulture) };
        Assert.Equal(DateTime.Parse(expected, CultureInfo.InvariantCulture), DateTime.Parse(from, CultureInfo.InvariantCulture).AddWorkDays(days, holidays));
    }

    [Fact]
    public void DayAndDateArithmetic()
    {
        var fri = new DateTime(2024, 3, 15, 10, 30, 45);
        // Asking for the current weekday moves a full week ahead, not to today.
        Assert.Equal(fri.Date.AddDays(7), fri.GetNextDayOfWeek(DayOfWeek.Friday).Date);
        Assert.Equal(fri.Date.AddDays(3), fri.GetNextDayOfWeek(DayOfWeek.Monday).Date);
        Assert.Equal((new DateTime(2024, 3, 15, 23, 59, 59), new DateTime(2024, 3, 1)), (fri.TruncateToDayEnd(), fri.TruncateToMonthStart()));
        // ToTimeInt packs hhmm and ToTimeExactInt packs hhmmss: 10:30:45 gives 1030 and 103045.
        Assert.Equal(("20240315", 20240315, 1030, 103045), (fri.ToSqlInvariant(), fri.ToDateInt(), fri.ToTimeInt(), fri.ToTimeExactInt()));
        Assert.Equal((fri.Date, DayOfWeek.Friday), (20240315.ToDate(), 20240315.SelectActualDay()));
        // 1899-12-31 counts as unset, just like null.
        Assert.Equal((false, false, true), (((DateTime?)null).IsSet(), ((DateTime?)new DateTime(1899, 12, 31)).IsSet(), ((DateTime?)fri).IsSet()));
    }

    [Theory]
    [InlineData(45, true, 0, 45)]
    [InlineData(930, true, 9, 30)]
    [InlineData(1337, true, 13, 30)]
    [InlineData(1337, false, 13, 37)]
    public void ToTimeSpan_ReadsHhmmAndFlattensToQuarters(int time, bool fix, int h, int m)
        => Assert.Equal(new TimeSpan(h, m, 0), time.ToTimeSpan(fix));

    [Fact]
    public void TimeInts_FormatAndFix()
    {
        // 1359 becomes 1345 and 905 formats as "09:00", so minutes are flattened to quarters. A
        // value of 2400 keeps "24:00".
        Assert.Equal((1345, 13, "09:00", "24:00"), (1359.FixMinutes(), 1359.GetHour(), 905.ToFormatTime(), 2400.ToFormatTime()));
        // A whole day yields 2400 and 240000, not zero.
        Assert.Equal((55, 2400, 240000), (new TimeSpan(0, 55, 0).ToTimeInt(), TimeSpan.FromDays(1).ToTimeInt(), TimeSpan.FromDays(1).ToTimeExactInt()));
    }

    /// <summary>
    /// 20/15 is about 1.33 and rounds to 1 step, giving 15. 1.3/0.5 is 2.6 and rounds to 3 steps,
    /// giving 1.5.
    /// </summary>
    [Fact]
    public void RoundStep_RoundsToNearestStep() => Assert.Equal((15.0, 1.5m), (20.0.RoundStep(15), 1.3m.RoundStep(0.5m)));

    [Theory]
    [InlineData("2024-03-15", true)]
    [InlineData("2024-03-15 14:30:00", true)]
    [InlineData("2024/03/15", false)]
    public void IsDate_AcceptsKnownFormats(string s, bool expected) => Assert.Equal(expected, DateTimeExtensions.IsDate(s));
}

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
        Assert.Equal(expected, s.ToBoolean(def));
        Assert.Equal(strict, s.ToBoolean());
    }

    [Fact]
    public void NumberAndDateConversions_ParseOrFallBack()
    {
        CultureInfo.CurrentCulture = CultureInfo.InvariantCulture;
        Assert.Equal(12.5m, "12.5".ToDecimal());
        Assert.Equal(7m, "x".ToDecimal(7));
        Assert.Equal(-3, "-3".ToInt32());
        Assert.Equal(4, "3.5".ToInt32(4));
        Assert.Equal(0.25, "0.25".ToDouble());
        Assert.Equal(9, "".ToDouble(9));
        Assert.Equal(new DateTime(2024, 2, 29), "29.02.2024".ToDateTime("dd.MM.yyyy"));
        Assert.Null("30.02.2024".ToDateTime("dd.MM.yyyy"));
        Assert.False("2024-13-01".IsDateTime());
    }

    [Fact]
    public void CodeValidation_ChecksPrefixAgainstList()
    {
        Assert.True("AB-Text".IsEnum("AB,CD", false));
        Assert.False("XY-Text".IsEnum("AB,CD", false));
        Assert.False("AB".IsEnum("AB", false));
        Assert.True("".IsEnum("AB", true));
        Assert.True("cd".IsValidValue("AB,CD", false));
        Assert.False("".IsValidValue("AB", false));
        Assert.Equal("AB", "AB - Text".GetCode());
        Assert.Equal("?", "Text".GetCode("?"));
        Assert.True("n-Nein".IsYesNo());
        Assert.False("X-".IsYesNo());
        Assert.True(((string)null).IsYesNo(acceptEmpty: true));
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
        Assert.Equal("def", ((string)null).Limit(5, "def"));
        Assert.Equal("abc", "abcdef".Limit(3));
        Assert.Equal("ab...", "abcdefgh".Truncate(5));
        Assert.Equal("abc", "abc".Truncate(5));
        Assert.Equal("Mueller  Soehne - Ae", "Müller & Söhne – Ä".ReplaceSpecialChars());
        Assert.Equal("a_b_c", "a/b:c".ReplaceSpecialCharsFileSystem());
        Assert.Equal("%ab%", " ab% ".ToSqlLike(onStart: true));
        Assert.Equal("%", "".ToSqlLike());
        Assert.True("A1.x".Like("A_.%"));
        Assert.False("A1x".Like("A_.%"));
        Assert.Equal("12.34-5", "12345".FormatWithMask("##.##-#"));
        Assert.Equal("x = 'Os'", "x = @p".DoQuotes("@p", "O's"));
    }

    [Fact]
    public void ArgumentArrays_AppendReadRemove()
    {
        var args = new[] { "-v" }.AppendArgument("user", "bob").AppendArgument("-v", skipIfExist: true);
        Assert.Equal(new[] { "-v", "user=bob" }, args);
        Assert.Equal("bob", args.Value("user"));
        Assert.Equal("-v", args.Value("-v"));
        Assert.Null(args.Value("pwd"));
        Assert.Equal(new[] { "user=bob" }, args.RemoveArgument("-v"));
    }

    [Fact]
    public void Timetoken_ValidUntilExpiry()
    {
        Assert.True(StringExtensions.ValidateTimetoken(StringExtensions.GetTimetoken(5)));
        Assert.False(StringExtensions.ValidateTimetoken(new string('0', 30)));
        Assert.False(StringExtensions.ValidateTimetoken("123"));
    }

    [Fact]
    public void NormalizePath_StaysInsideBase()
    {
        var root = Path.GetTempPath();
        Assert.Equal(Path.Combine(root, "a", "b"), Path.Combine("a", "b").NormalizePath(root));
        Assert.Throws<ArgumentException>(() => "../outside".NormalizePath(root));
        Assert.Throws<ArgumentException>(() => " ".NormalizePath());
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
        Assert.Equal(fri.Date.AddDays(7), fri.GetNextDayOfWeek(DayOfWeek.Friday).Date);
        Assert.Equal(fri.Date.AddDays(3), fri.GetNextDayOfWeek(DayOfWeek.Monday).Date);
        Assert.Equal(new DateTime(2024, 3, 15, 23, 59, 59), fri.TruncateToDayEnd());
        Assert.Equal(new DateTime(2024, 3, 1), fri.TruncateToMonthStart());
        Assert.Equal("20240315", fri.ToSqlInvariant());
        Assert.Equal(20240315, fri.ToDateInt());
        Assert.Equal(fri.Date, 20240315.ToDate());
        Assert.Equal(DayOfWeek.Friday, 20240315.SelectActualDay());
        Assert.Equal(1030, fri.ToTimeInt());
        Assert.Equal(103045, fri.ToTimeExactInt());
        Assert.False(((DateTime?)null).IsSet());
        Assert.False(((DateTime?)new DateTime(1899, 12, 31)).IsSet());
        Assert.True(((DateTime?)fri).IsSet());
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
        Assert.Equal(1345, 1359.FixMinutes());
        Assert.Equal(13, 1359.GetHour());
        Assert.Equal("09:00", 905.ToFormatTime());
        Assert.Equal("24:00", 2400.ToFormatTime());
        Assert.Equal(2400, TimeSpan.FromDays(1).ToTimeInt());
        Assert.Equal(240000, TimeSpan.FromDays(1).ToTimeExactInt());
        Assert.Equal(55, new TimeSpan(0, 55, 0).ToTimeInt());
    }

    [Theory]
    [InlineData("2024-03-15", true)]
    [InlineData("15.03.2024 13:00:00", true)]
    [InlineData("2024/03/15", false)]
    public void IsDate_AcceptsKnownFormats(string s, bool expected) => Assert.Equal(expected, DateTimeExtensions.IsDate(s));
}

/*
 * Converts between DateTime, TimeSpan and integer encodings of dates as yyyyMMdd (20191010) and
 * times as HHmm or HHmmss (930 for 09:30), and truncates or shifts dates. ToTimeSpan reads an
 * integer time back by its digit count and by default snaps minutes down to a quarter hour, so
 * FixMinutes and ToFormatTime inherit that snapping. A TimeSpan of a day or more encodes as 2400
 * or 240000.
 */
using System.Globalization;

namespace PrineVia.Global;

public static class DateTimeExtensions
{
    /// <summary>
    /// Konwertuje na YYYYmmdd
    /// </summary>
    public static string ToSqlInvariant(this DateTime dt)
    {
        return $"{dt.Year:0000}{dt.Month:00}{dt.Day:00}";
    }
    /// <summary>
    /// data startu roku 
    /// </summary>
    public static DateTime TruncateToYearStart(this DateTime dt)
    {
        // Each truncation builds a new DateTime from its parts, so the result has
        // DateTimeKind.Unspecified whatever the input's Kind.
        return new DateTime(dt.Year, 1, 1);
    }

    /// <summary>
    /// data startu miesiąca 
    /// </summary>
    public static DateTime TruncateToMonthStart(this DateTime dt)
    {
        return new DateTime(dt.Year, dt.Month, 1);
    }

    /// <summary>
    /// cyfry po godzinie (godzina 0 na przykład)
    /// </summary>
    public static DateTime TruncateToDayStart(this DateTime dt)
    {
        return new DateTime(dt.Year, dt.Month, dt.Day);
    }

    /// <summary>
    /// cyfry po 50 na przykład
    /// </summary>
    public static DateTime TruncateToHourStart(this DateTime dt)
    {
        return new DateTime(dt.Year, dt.Month, dt.Day, dt.Hour, 0, 0);
    }

    /// <summary>
    /// cyfry po sekundach
    /// </summary>
    public static DateTime TruncateToMinuteStart(this DateTime dt)
    {
        return new DateTime(dt.Year, dt.Month, dt.Day, dt.Hour, dt.Minute, 0);
    }

    /// <summary>
    /// cyfry po milisekundach
    /// </summary>
    public static DateTime TruncateToSecondStart(this DateTime dt)
    {
        return new DateTime(dt.Year, dt.Month, dt.Day, dt.Hour, dt.Minute, dt.Second);
    }

    /// <summary>
    /// cyfry po godzinie 00 czyli 2019.10.10 23:59:59
    /// </summary>
    public static DateTime TruncateToDayEnd(this DateTime dt)
    {
        // Milliseconds stay zero, so 23:59:59.500 on the same day is later than this value.
        return new DateTime(dt.Year, dt.Month, dt.Day, 23, 59, 59);
    }
    
    
    public static DateTime GetNextDayOfWeek(this DateTime from, DayOfWeek dayOfWeek)
    {
        var start = (int)from.DayOfWeek;
        var target = (int)dayOfWeek;
        // The result is always strictly after from: the same weekday adds seven days, and going
        // from Wednesday (3) to Monday (1) makes target 8, which adds five days.
        if (target <= start) target += 7;
        return from.AddDays(target - start);
    }
    
    /// <summary>
    /// Calculate working days. Pass the number of workdays you wish to see.
    /// </summary>
    public static DateTime AddWorkDays(this DateTime date, int workingDays, List<DateTime>? holidayDays = null)
    {
        // The start date is never counted, and only weekdays that are not holidays use up a
        // working day. Friday plus 1 gives Monday, a negative count walks backwards, and zero
        // returns date unchanged.
        var direction = workingDays < 0 ? -1 : 1;
        DateTime newDate = date;

        while (workingDays != 0)
        {
            newDate = newDate.AddDays(direction);
            if (newDate.DayOfWeek == DayOfWeek.Saturday ||
                newDate.DayOfWeek == DayOfWeek.Sunday)
            { }
            else
            {
                if (holidayDays != null)
                {
                    if (!newDate.IsHoliday(holidayDays))
                    {
                        workingDays -= direction;
                    }
                }
                else
                {
                    workingDays -= direction;
                }
            }

        }

        return newDate;
    }

    public static bool IsHoliday(this DateTime date, List<DateTime> holidayDays)
    {
        // Only the argument's date part is compared, so list entries must be at midnight to ever
        // match.
        return holidayDays.Contains(date.Date);
    }
    
    /// <summary>
    /// Określa czy data jest ustawiona (nowsza niż 1900 rok)
    /// </summary>
    public static bool IsSet(this DateTime? date)
    {
        if (!date.HasValue) return false;
        // Null and any year before 1900, including DateTime.MinValue, count as unset.
        return date.Value.Year >= 1900;
    }
    
    /// <summary>
    /// Wybiera dany dzień
    /// Jeśli dane jest null pobierze bieżący
    /// </summary>
    public static DayOfWeek SelectActualDay(this int? date)
    {
        if (date.HasValue) return date.Value.SelectActualDay();
        return DateTime.UtcNow.ToDateInt().SelectActualDay();
    }
    
    /// <summary>
    /// Wybiera dany dzień
    /// </summary>
    public static DayOfWeek SelectActualDay(this int date)
    {
        // Expects the yyyyMMdd layout; fewer than eight digits make Substring throw, and 20191010
        // yields Thursday.
        string parse = date.ToString();
        int year = int.Parse(parse.Substring(0, 4));
        int month = int.Parse(parse.Substring(4, 2));
        int day = int.Parse(parse.Substring(6, 2));
        var dt = new DateTime(year, month, day);
        return dt.DayOfWeek;
    }
    
    /// <summary>
    /// Konwertuje datę do YYYYMMDD (int)
    /// </summary>
    public static int ToDateInt(this DateTime date)
    {
        return int.Parse(date.ToString("yyyyMMdd"));
    }
    
    public static string ToFormatTime(this int time)
    {
        var temp = time.ToTimeSpan();
        // Days is nonzero when the snapped time reaches 24:00, e.g. 2400 or 2360, which print
        // "24:00" instead of wrapping to 00:00. 2350 prints "23:45".
        if (temp.Days != 0) return "24:00";
        return temp.ToString("hh\\:mm");
    }
    
    /// <summary>
    /// Konwertuje datę do HHmm (int)
    /// </summary>
    public static int ToTimeInt(this DateTime date)
    {
        return int.Parse(date.ToString("HHmm"));
    }
    
    
    /// <summary>
    /// Konwertuje datę do HHmmss (int)
    /// </summary>
    public static int ToTimeExactInt(this DateTime date)
    {
        return int.Parse(date.ToString("HHmmss"));
    }
    
    /// <summary>
    /// Konwertuje datę do HHmm (int)
    /// </summary>
    public static int ToTimeInt(this TimeSpan time)
    {
        // Any day component collapses to 2400 instead of being added to the hours.
        return int.Parse(time.Days == 0 ? time.ToString("hhmm") : "2400");
    }
    
    
    /// <summary>
    /// Konwertuje datę do HHmmss (int)
    /// </summary>
    public static int ToTimeExactInt(this TimeSpan time)
    {
        return int.Parse(time.Days == 0 ? time.ToString("hhmmss") : "240000");
    }
    
    public static byte[] Sequence(this TimeSpan time)
    {
        return new byte[] { 0x00, 0x00, 0x00, 0x00, 0x00, 0x00, 0x00, 0x00, 0x00, 0x00, 0x00, 0x00, 0x00, 0x00, 0x00, 0x00 };
    }
    
    public static DateTime ToDate(this int date)
    {
        var parse = date.ToString();
        int year = int.Parse(parse.Substring(0, 4));
        int month = int.Parse(parse.Substring(4, 2));
        int day = int.Parse(parse.Substring(6, 2));
        return new DateTime(year, month, day);
    }
    
    public static TimeSpan ToTimeSpan(this int time, bool fixMinutes = true)
    {
        var parse = time.ToString();
        int h = 0;
        int m;
        // The digit count chooses the split: up to two digits are all minutes (45 → 0:45), three
        // give a one-digit hour (930 → 9:30), and four or more take the first two digits as hours
        // (1230 → 12:30).
        if (parse.Length < 3)
        {
            m = time;
        }
        else if (parse.Length < 4)
        {
            h = int.Parse(parse.Substring(0, 1));
            m = int.Parse(parse.Substring(1));
        }
        else
        {
            h = int.Parse(parse.Substring(0, 2));
            m = int.Parse(parse.Substring(2));
        }
        // Minutes snap down to 0, 15, 30 or 45, and 60 or more become 60, which TimeSpan carries
        // into the next hour. Without snapping, 1299 gives 13:39.
        if (fixMinutes) m = FlatMinutes(m);
        return new TimeSpan(h, m, 0);
    }
    
    public static double RoundStep(this double d, double step)
    {
        // Math.Round rounds halves to even, so RoundStep(1.25, 0.5) gives 1.0. A zero step yields
        // NaN here and a DivideByZeroException in the decimal overload.
        return (Math.Round(d / step)) * step;
    }
    
    public static decimal RoundStep(this decimal d, decimal step)
    {
        return (Math.Round(d / step)) * step;
    }
    
    
    public static int FixMinutes(this int time)
    {
        // Snaps an encoded time to its quarter hour, e.g. 1250 → 12:45 → 1245.
        return ToTimeSpan(time).ToTimeInt();
    }
    
    public static int GetHour(this int time)
    {
        // Reads the hour without snapping; minutes above 59 still carry over, so 1299 gives 13.
        return time.ToTimeSpan(false).Hours;
    }
    
    private static int FlatMinutes(int minutes)
    {
        if (minutes < 15) return 0;
        if (minutes < 30) return 15;
        if (minutes < 45) return 30;
        if (minutes < 60) return 45;
        return 60;
    }
    
    public static bool IsDate(string tempDate)
    {
        string[] formats = { "dd/MM/yyyy hh:mm:ss tt", "MM/dd/yyyy hh:mm:ss tt", "d/M/yyyy hh:mm:ss tt", "M/d/yyyy hh:mm:ss tt", "yyyy-MM-dd", "yyyy-MM-dd HH:mm:ss", "dd.MM.yyyy", "dd/MM/yyyy HH:mm:ss", "MM/dd/yyyy HH:mm:ss", "dd.MM.yyyy HH:mm:ss" };
        DateTime fromDateValue;
        // The string must match one of the listed layouts exactly under the invariant culture, so
        // "2019-10-10" passes while "10-10-2019" does not.
        if (DateTime.TryParseExact(tempDate, formats, CultureInfo.InvariantCulture, DateTimeStyles.None, out fromDateValue))
        {
            return true;
        }
        return false;
    }
}

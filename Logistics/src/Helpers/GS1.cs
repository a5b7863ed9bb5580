using System.Globalization;
using BarcodeScanner.Mobile;

namespace Logistics.Helpers;

/// <summary>
/// Splits the last scan into GS1 element strings (GS1-128, GS1 DataMatrix, GS1 QR): application
/// identifier -> value. A scan that is no GS1 element string leaves <see cref="Buffer"/> empty.
/// </summary>
public static class GS1
{
    private const char GS = '\u001d';
    private static string _raw;

    public static Dictionary<string, string> Buffer { get; } = new();

    public static void AnalyzeScan(BarcodeResult scan)
    {
        Buffer.Clear();
        _raw = scan?.RawValue ?? scan?.DisplayValue ?? string.Empty;
        // AIM symbology identifier, e.g. ]C1 (GS1-128), ]d2 (GS1 DataMatrix), ]Q3 (GS1 QR).
        var aim = _raw.Length > 2 && _raw[0] == ']' ? _raw[..3] : null;
        if (aim != null)
            _raw = _raw[3..];
        var gs1 = aim is "]C1" or "]d2" or "]Q3" or "]e0" || _raw.Contains(GS);
        var s = _raw.TrimStart(GS);
        for (var i = 0; i < s.Length;)
        {
            var aiLen = i + 2 <= s.Length && IsDigits(s, i, 2) ? AiLength(s.Substring(i, 2)) : 0;
            if (aiLen == 0 || i + aiLen > s.Length || !IsDigits(s, i, aiLen))
            {
                Buffer.Clear();
                return;
            }
            var ai = s.Substring(i, aiLen);
            var fixedLen = FixedLength(ai[..2]);
            i += aiLen;
            string value;
            if (fixedLen > 0)
            {
                if (i + fixedLen > s.Length || !IsDigits(s, i, fixedLen))
                {
                    Buffer.Clear();
                    return;
                }
                value = s.Substring(i, fixedLen);
                i += fixedLen;
                gs1 |= Buffer.Count == 0;
            }
            else
            {
                var end = s.IndexOf(GS, i);
                if (end < 0)
                    end = s.Length;
                value = s[i..end];
                i = end;
            }
            Buffer.TryAdd(ai, value);
            while (i < s.Length && s[i] == GS)
                i++;
        }
        // Without a GS1 symbology identifier, a separator or a leading fixed-length AI, a plain
        // code such as "10ABC" is taken as it is, not as AI 10.
        if (!gs1)
            Buffer.Clear();
    }

    public static string GetRawScan() => _raw;

    /// <summary>The value of the first of the AIs in <paramref name="ais"/> ("01|241") that the scan holds.</summary>
    public static string GetScan(string ais, string def = null) => Find(ais, out _) ?? def;

    public static double GetScan(string ais, double def)
    {
        var value = Find(ais, out var ai);
        if (value == null || !double.TryParse(value, NumberStyles.None, CultureInfo.InvariantCulture, out var d))
            return def;
        // Measures (31nn-36nn) carry the number of decimals in the last digit of the AI.
        return ai.Length == 4 && ai[0] == '3' ? d / Math.Pow(10, ai[3] - '0') : d;
    }

    /// <summary>
    /// A date (YYMMDD; DD 00 is the last day of the month). Generic so that a bare null default
    /// picks the string overload.
    /// </summary>
    public static T? GetScan<T>(string ais, T? def) where T : struct
    {
        var value = Find(ais, out _);
        if (typeof(T) != typeof(DateTime) || value == null || value.Length != 6 || !IsDigits(value, 0, 6))
            return def;
        int yy = int.Parse(value[..2]), month = int.Parse(value[2..4]), day = int.Parse(value[4..]);
        var currentYear = DateTime.Today.Year;
        var year = currentYear / 100 * 100 + yy;
        if (year - currentYear >= 51)
            year -= 100;
        else if (year - currentYear <= -50)
            year += 100;
        if (month is < 1 or > 12 || day > DateTime.DaysInMonth(year, month))
            return def;
        return (T)(object)new DateTime(year, month, day == 0 ? DateTime.DaysInMonth(year, month) : day);
    }

    private static string Find(string ais, out string ai)
    {
        foreach (var a in ais.Split('|'))
            if (Buffer.TryGetValue(a, out var value))
            {
                ai = a;
                return value;
            }
        ai = null;
        return null;
    }

    private static bool IsDigits(string s, int start, int length)
    {
        for (var i = start; i < start + length; i++)
            if (!char.IsAsciiDigit(s[i]))
                return false;
        return true;
    }

    private static int AiLength(string prefix) => int.Parse(prefix) switch
    {
        <= 22 or 30 or 37 or >= 90 => 2,
        (>= 23 and <= 29) or (>= 40 and <= 49) => 3,
        (>= 31 and <= 36) or 39 or (>= 70 and <= 89) => 4,
        _ => 0
    };

    // GS1 predefined-length AIs (value length without the AI); all others end at GS or at the end.
    private static int FixedLength(string prefix) => prefix switch
    {
        "00" => 18,
        "01" or "02" or "03" => 14,
        "04" => 16,
        "11" or "12" or "13" or "14" or "15" or "16" or "17" or "18" or "19" or "31" or "32" or "33" or "34" or "35" or "36" => 6,
        "20" => 2,
        "41" => 13,
        _ => 0
    };
}

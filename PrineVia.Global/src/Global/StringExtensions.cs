/*
 * Stateless helpers, mostly extensions: text cleanup for exports and file names; parsing with
 * fallback defaults; checks for "CODE-description" values; key=value argument arrays; SQL literal
 * and LIKE helpers; Base64 and MD5; a time-limited numeric token pair; and path containment. The
 * helpers are independent except for a few chains. AppendArgument and RemoveArgument build on
 * Value, Contains and IsArgument, AppendCrLfLine uses HasValue, and IsDateTime(format) calls
 * ToDateTime(format). ValidateTimetoken reverses the layout that GetTimetoken builds. The To*
 * parsers return a default or null instead of throwing on bad text.
 */
using System;
using System.Collections;
using System.Collections.Generic;
using System.Globalization;
using System.IO;
using System.Linq;
using System.Security.Principal;
using System.Text;
using System.Text.RegularExpressions;
using System.Xml.Serialization;

namespace PrineVia.Global
{
    /// <summary>
    /// Holds no fields. Every member works only on its arguments, except the token pair, which
    /// reads the UTC clock, and NormalizePath, which resolves against the current directory.
    /// </summary>
    public static class StringExtensions
    {
        /// <summary>
        /// in manchen Ländern werden bei der Währung nur 2 Stellen nach dem Komma dargestellt, 
        /// daher wird eine entsprechende Rundung durchgeführt
        /// </summary>
        public static decimal CleanZeros(this decimal value, int rounding = 2)
        {
            // Rounds half to even, so 2.345m becomes 2.34 and 2.355m becomes 2.36. The round trip
            // through double and back then drops trailing zeros from the scale, so 1.50m returns
            // as 1.5m.
            var result = Convert.ToDouble(Decimal.Round(value, rounding, MidpointRounding.ToEven));
            return Convert.ToDecimal(result);
        }

        /// <summary>
        /// True for null or empty; whitespace-only text counts as a value here, unlike IsNotEmpty.
        /// </summary>
        public static bool HasNoValue(this string value)
        {
            return string.IsNullOrEmpty(value);
        }

        public static bool IsNotEmpty(this string text)
        {
            // Also rejects whitespace-only text, so "  " gives false here while HasValue gives
            // true.
            return (!String.IsNullOrWhiteSpace(text));
        }

        public static string ReplaceSpecialChars(this string value)
        {
            // Null or empty input returns an empty string, never null.
            if (string.IsNullOrEmpty(value))
            {
                return "";
            }
            // Umlauts and ® expand to several characters, the other listed accented vowels lose
            // their accent, and the en dash becomes a hyphen. Every other entry, ç included, is
            // deleted. Characters not in the table pass through, so "Müller & Söhne" yields
            // "Mueller  Soehne", with the double space left by the removed ampersand.
            Dictionary<string, string> replacingDict = new Dictionary<string, string>()
            {
                {"®", "(R)"},
                {"Ü", "Ue"},
                {"ü", "ue"},
                {"Ö", "Oe"},
                {"ö", "oe"},
                {"Ä", "Ae"},
                {"ä", "ae"},
                {"á", "a"},
                {"à", "a"},
                {"â", "a"},
                {"Ã", "A"},
                {"è", "e"},
                {"é", "e"},
                {"ê", "e"},
                {"ì", "i"},
                {"í", "i"},
                {"î", "i"},
                {"§", ""},
                {"°", ""},
                {"+", ""},
                {"¦", ""},
                {"@", ""},
                {"*", ""},
                {"#", ""},
                {"ç", ""},
                {"&", ""},
                {"/", ""},
                {"(", ""},
                {")", ""},
                {"=", ""},
                {"?", ""},
                {"'", ""},
                {"´", ""},
                {"‘", ""},
                {"^", ""},
                {"`", ""},
                {"~", ""},
                {"[", ""},
                {"]", ""},
                {"¨", ""},
                {"!", ""},
                {"{", ""},
                {"}", ""},
                {"$", ""},
                {"£", ""},
                {"<", ""},
                {">", ""},
                {"–", "-"},
                {@"\", ""},
                {"\"", ""}
            };
            foreach (var entry in replacingDict)
            {
                // String.Replace with string arguments compares ordinally and replaces every
                // occurrence of the key in the whole string; the table is rebuilt on each call.
                value = value.Replace(entry.Key, entry.Value);
            }
            return value;
        }

        public static string ReplaceSpecialCharsFileSystem(this string value)
        {
            if (string.IsNullOrEmpty(value))
            {
                return "";
            }
            // Characters that Windows rejects in file names become underscores, except the double
            // quote, which is dropped: "a:b?.txt" gives "a_b_.txt".
            Dictionary<string, string> replacingDict = new Dictionary<string, string>()
            {
                {"<", "_"},
                {">", "_"},
                {":", "_"},
                {"\"", ""},
                {"\\", "_"},
                {"/", "_"},
                {"|", "_"},
                {"?", "_"},
                {"*", "_"}
            };
            foreach (var entry in replacingDict)
            {
                value = value.Replace(entry.Key, entry.Value);
            }
            return value;
        }

    

        /// <summary>
        /// schreibt den Text in die sb legt Crlf hinter die Zeile, wenn der Parameter value als leere-Zeile gewünscht wird, einfach einen Leer-String übergeben
        /// </summary>
        public static StringBuilder AppendCrLfLine(this StringBuilder sb, string value)
        {
            // A null or empty value appends only the line break, giving a blank line. The
            // separator is always CR LF, whatever the platform.
            if (value.HasValue())
            {
                sb.Append(value);
            }
            sb.Append("\r\n");
            return sb;
        }
        public static string Base64Encode(this string plainText)
        {
            // Encodes the text as UTF-8 bytes, so a non-ASCII character such as "é" takes two
            // bytes before encoding; null input throws.
            var plainTextBytes = System.Text.Encoding.UTF8.GetBytes(plainText);
            return Convert.ToBase64String(plainTextBytes);
        }

        public static string Base64Decode(this string base64EncodedData)
        {
            // Throws FormatException on text that is not valid Base64, and reads the bytes back as
            // UTF-8 to mirror Base64Encode.
            var base64EncodedBytes = Convert.FromBase64String(base64EncodedData);
            return System.Text.Encoding.UTF8.GetString(base64EncodedBytes);
        }
        /// <summary>
        /// hängt die zeile (value) an StringBuilder an. Falls bereits Inhalt vorhanden
        /// wird ein Komma zu Begin eingefügt. z.B: wenn man das mit einer Schleife macht und am Schluss
        /// eine Zeichenketen geteilt mit Komma hat
        /// </summary>
        public static StringBuilder ConcatLine(this StringBuilder sb, string value, string delimiter = ", ")
        {
            // Null or empty values are skipped, so appending "A", "" and "B" in turn yields "A, B"
            // with no doubled delimiter.
            if(string.IsNullOrEmpty(value))
                return sb;

            // Any existing content counts, including text appended by other means, so the
            // delimiter goes before every value after the first.
            if (sb.Length == 0)
            {
                sb.Append(value);
            }
            else
            {
                sb.Append($"{delimiter}{value}");
            }
            return sb;
        }

        /// <summary>
        /// Hängt ein Argument an ein Parameterarray an
        /// </summary>
        public static string[] AppendArgument(this string[] sourceArray, string key, string value = null, bool skipIfExist = false)
        {
            // With skipIfExist set, a key already present as a bare flag or as key=value returns
            // the same array instance untouched.
            if (skipIfExist && sourceArray.Value(key) != null)
                return sourceArray;

            // Builds a copy one slot longer: ["-a"] plus key "mode" and value "x" gives ["-a",
            // "mode=x"]. A null value appends the bare key, or "" when the key is null too.
            string[] newArray = new string[sourceArray.Length + 1];
            newArray[sourceArray.Length] = value != null
                ? key + "=" + value
                : key ?? "";
            // The original entries fill the leading slots; the last slot, filled above, lies
            // outside the copied range.
            Array.Copy(sourceArray, 0, newArray, 0, sourceArray.Length);
            return newArray;
        }
        /// <summary>
        /// Entfernt ein Argument von einem Parameterarray
        /// </summary>
        public static string[] RemoveArgument(this string[] sourceArray, string key)
        {
            // The pre-check matches substrings, so it can pass for a key that only occurs inside
            // other entries. It only lets an array that never mentions the key return as the same
            // instance.
            if (!sourceArray.Contains(key))
                return sourceArray;

            var remaining = new List<string>();
            foreach (string itemString in sourceArray)
            {
                // Drops only exact keys and key=value entries, duplicates included: removing
                // "mode" from ["mode=x", "model=y"] keeps "model=y".
                if (!itemString.IsArgument(key))
                {
                    remaining.Add(itemString);
                }
            }
            return remaining.ToArray();
        }
        /// <summary>
        /// Ordinal, case-sensitive match on the bare key or on the "key=" prefix, so "Mode=x" does
        /// not match key "mode".
        /// </summary>
        private static bool IsArgument(this string itemString, string key) =>
            itemString == key || itemString.StartsWith(key + "=", StringComparison.Ordinal);
        /// <summary>
        /// Liefert einen Wert aus einem Parameterarray
        /// </summary>
        public static string Value(this string[] sourceArray, string key)
        {
            foreach (string itemString in sourceArray)
            {
                // Returns at the first matching entry, so a repeated key yields its first value.
                if (itemString.IsArgument(key))
                {
                    if (itemString.IndexOf("=") > -1)
                    {
                        // Splits at the first '=' only, so "path=a=b" yields "a=b" and "key="
                        // yields an empty string.
                        string[] token = itemString.Split(new[] { '=' }, 2);
                        return token[1];
                    }
                    else
                    {
                        // A bare flag returns the key itself rather than null, so presence can be
                        // tested with != null, as AppendArgument does.
                        return itemString;
                    }
                }
            }
            return null;
        }
        /// <summary>
        /// Liefert eine wahr, wenn der angeforderte Wert im Parameterarray gefunden wird
        /// </summary>
        public static bool Contains(this string[] sourceArray, string expression)
        {
            // Sucht ob in dem Array ein entsprechender Key gefunden wird
            // wird dieser gefunden wird true returned, sonst false
            foreach (var item in sourceArray)
            {
                // Matches any item that contains expression as a substring, not only whole
                // elements: "mode" is found in ["model=y"]. IndexOf with a string argument
                // compares using the current culture.
                if (item.IndexOf(expression) > -1)
                {
                    return true;
                }
            }
            return false;
        }
        public static IEnumerable<T> ToEnumerable<T>(this T[] sourceArray)
        {
            // Exposes the array through Cast<T>; the elements are already T, so no conversion can
            // fail.
            return sourceArray.Cast<T>();
        }
        public static string EscapeCommandLineArgument(this string arg)
        {
            // Replaces the double quote with a backslash and double quote
            arg = Regex.Replace(arg, @"(\\*)""", @"$1$1\""");

            // Replaces any instances of the backslash that occur at the end of the string with double backslash. 
            arg = "\""+ Regex.Replace(arg, @"(\\+)$", @"$1$1") +"\"";
            // Worked cases: a"b becomes "a\"b", and C:\dir\ becomes "C:\dir\\" because the closing
            // quote follows the trailing backslash. A null arg throws inside Regex.Replace.
            return arg;
        }

        public static string GetToken(this string[] tokens, int pos)
        {
            // An index at or past the end yields an empty string instead of throwing; a negative
            // pos still throws. Found tokens are trimmed.
            if (tokens.Length <= pos)
                return string.Empty;

            return tokens[pos].Trim();

        }
        public static bool IsEnum(this string s, string validList, bool acceptEmpty)
        {
            // Null or empty input returns acceptEmpty, in this method and in the checks below.
            if (string.IsNullOrEmpty(s))
            {
                if (acceptEmpty)
                    return true;

                return false;
            }


            //prüfe strukturell ob der wert mit einem oder mehreren groß-buchstaben beginnt und mit einem "-" getrennt ist
            int pos = s.IndexOf('-');
            // A hyphen is required after at least one character, so "-X" and "ABC" both fail.
            if (pos < 1)
                return false;
            //hole alle Groß-Buchstaben bis zum "-" und prüfe sie gegen die Liste
            string code = s.Substring(0, pos).Trim();
            string[] validTokens = validList.Split(',');

            // Only list membership of the trimmed prefix is checked, and case must match exactly:
            // with validList "A, I", "A - Active" passes and "a-Active" fails.
            return validTokens.Any(t => t.Trim() == code);

        }

        public static bool IsValidValue(this string s, string validList, bool acceptEmpty)
        {
            if (string.IsNullOrEmpty(s))
            {
                if (acceptEmpty)
                    return true;

                return false;
            }

            // Both sides are upper-cased and list entries are trimmed, so "yes" matches "Yes, No",
            // but " yes" with a leading space does not. A null list matches nothing.
            string[] validTokens = (validList ?? "").ToUpper().Split(',');

            return validTokens.Any(t => t.Trim() == s.ToUpper());
        }

        public static string GetCode(this string s, string defaultValue = "")
        {
            string result = defaultValue ;
            // Only a hyphen after the first character counts: "A - Active" gives "A", while "-A"
            // or "Active" give defaultValue. A null s throws.
            int pos = s.IndexOf('-');
            if (pos > 0)
            {
                result = s.Substring(0, pos).Trim();
            }

            return result;
        }

        public static bool IsYesNo(this string s, bool acceptEmpty = false)
        {
            //gibt wahr zurück wenn der übergebene String mit Y-,J- oder N- beginnt
            //kann auch Leer zurückgeben, wenn Leer-String als gültig markiert werden soll
            //manchmal ist eine Angabe optional
            if (string.IsNullOrEmpty(s))
            {
                if (acceptEmpty)
                    return true;

                return false;
            }
            // Prefixes are compared ignoring case, so "y-x" and "n-" pass, but "Yes" without a
            // hyphen fails.
            if (s.StartsWith("Y-", StringComparison.OrdinalIgnoreCase))
                return true;

            if (s.StartsWith("J-", StringComparison.OrdinalIgnoreCase))
                return true;

            if (s.StartsWith("N-", StringComparison.OrdinalIgnoreCase))
                return true;

            return false;
        }

        public static bool ToBoolean(this string s, bool defaultValue)
        {
            //konvertiert einen String in einen bool
            //kann auch einen Default-Wert zurück geben, wenn der String ungültig ist 
            if (Boolean.TryParse(s, out bool target))
                return target;

            // TryParse has already failed for null; this check keeps StartsWith from throwing on
            // it.
            if (s == null)
                return defaultValue;

            if (s.StartsWith("Y-", StringComparison.OrdinalIgnoreCase))
                return true;

            if (s.StartsWith("J-", StringComparison.OrdinalIgnoreCase))
                return true;

            if (s.StartsWith("N-", StringComparison.OrdinalIgnoreCase))
                return false;


            return defaultValue;
        }
        /// <summary>
        /// Same rules as the overload above, but null or unrecognised text yields null, so callers
        /// can tell no answer from false.
        /// </summary>
        public static bool? ToBoolean(this string s)
        {
            if (Boolean.TryParse(s, out bool target))
                return target;

            if (s == null)
                return null;

            if (s.StartsWith("Y-", StringComparison.OrdinalIgnoreCase))
                return true;

            if (s.StartsWith("J-", StringComparison.OrdinalIgnoreCase))
                return true;

            if (s.StartsWith("N-", StringComparison.OrdinalIgnoreCase))
                return false;

            return null;
        }

        public static bool IsNumeric(this string s, bool acceptEmpty = false)
        {
            if (string.IsNullOrEmpty(s))
            {
                return acceptEmpty ? true : false;
            }

            // Parses as float using the current culture's separators, so exponent forms such as
            // "1e3" also pass.
            return float.TryParse(s, out _);
        }


        public static decimal ToDecimal(this string s, decimal defaultValue = 0)
        {
            // Parses with the current culture; null or unparsable text returns defaultValue, so
            // "abc" gives 0 by default.
            if (decimal.TryParse(s, out decimal target))
                return target;
            return defaultValue;
        }

        public static double ToDouble(this string s, double defaultValue = 0)
        {
            if (double.TryParse(s, out double target))
                return target;
            return defaultValue;
        }

        public static int ToInt32(this string s, int defaultValue = 0)
        {
            // "1.5" and values outside the Int32 range fail to parse and fall back to
            // defaultValue.
            if (int.TryParse(s, out int target))
                return target;
            return defaultValue;
        }

        public static DateTime? ToDateTime(this string s)
        {
            // Parses with the current culture; null or unparsable text yields null.
            if (DateTime.TryParse(s, out DateTime target))
                return target;
            return null;
        }

        public static DateTime? ToDateTime(this string s, string format)
        {
            try
            {
                // Exact match against format using the invariant culture. Any mismatch, or null
                // input, throws inside the try and becomes null.
                return DateTime.ParseExact(s, format, CultureInfo.InvariantCulture);
            }
            catch (Exception)
            {
                return null;
            }
        }
        public static bool IsDateTime(this string s, string format)
        {
            // Delegates to ToDateTime(format), so it inherits the exact matching and null
            // handling.
            return (s.ToDateTime(format).HasValue) ;
        }
        public static bool IsDateTime(this string s)
        {
            return (DateTime.TryParse(s, out _));
        }


        public static string Limit(this string s, int num, string defaultValue = "")
        {
            // Null or empty s is replaced by defaultValue before measuring, so Limit(null, 3,
            // "abcdef") gives "abc"; a null defaultValue then throws on Length.
            if (string.IsNullOrEmpty(s))
                s = defaultValue;

            if (s.Length <= num)
                return s;

            // "abcdef" with num 3 gives "abc"; unlike Truncate, no suffix is added.
            return s.Substring(0, num);
        }

        public static string EliminateInvalidChars(this string s)
        {

            if (string.IsNullOrEmpty(s))
                return s;

            // Semicolons become commas and single quotes become double quotes; null or empty input
            // is returned as given.
            s = s.Replace(";", ",");
            s = s.Replace("'", "\"");

            return s;
        }

        

        public static string EliminateInvalidFileNameChars(this string s)
        {
            // Same character set as ReplaceSpecialCharsFileSystem, but the double quote also
            // becomes an underscore, and null input throws instead of giving an empty string.
            s = s.Replace('/', '_');
            s = s.Replace('\\', '_');
            s = s.Replace(':', '_');
            s = s.Replace('*', '_');
            s = s.Replace('?', '_');
            s = s.Replace('"', '_');
            s = s.Replace('<', '_');
            s = s.Replace('>', '_');
            s = s.Replace('|', '_');

            return s;

        }

        public static string DoQuotes(this string s, string oldValue, DateTime newValue,
            string format = "yyyyMMdd")
        {
            // Formats the date with the given pattern, yyyyMMdd by default, before quoting; the
            // long and int overloads use ToString with the current culture.
            return DoQuotes(s, oldValue, newValue.ToString(format),false);
        }
        public static string DoQuotes(this string s, string oldValue, long newValue)
        {
            return DoQuotes(s, oldValue, newValue.ToString(), false);
        }
        public static string DoQuotes(this string s, string oldValue, int newValue)
        {
            return DoQuotes(s, oldValue, newValue.ToString(), false);
        }

        public static string DoQuotes(this string s, string oldValue, 
            string newValue, bool hasWhiteSpace = false)
        {
            // Replaces every occurrence of oldValue with the value wrapped in single quotes, after
            // deleting any single quotes inside it; null counts as empty. "a = @p" with "@p" and
            // "x'y" gives "a = 'xy'".
            s = s.Replace(oldValue, "'" + (newValue ?? string.Empty).Replace("'", "") + "'");
            return s;
        }


        public static bool InRange(this string s, int min, int max, bool ignoreOversize = false)
        {
            // When min is positive, null or empty text fails; with min at 0 or below it passes the
            // next check.
            if (min > 0 && string.IsNullOrEmpty(s))
            {
                return false;
            }
            
            //beim setzen auf einen String kann man auch NULL angeben und
            //entweder die Minimal Anzahl an zeichen angeben, dann sollte min 1 sein
            //oder man kann das ignorieren wenn der String zu lang ist, dann muss man nur MIN auf 1 setzen
            //das ist dann wenn man nicht prüfen möchte, da der prüfende Bereich zugeschnitten wird
            if (string.IsNullOrEmpty(s))
                return true;

            // ignoreOversize drops the upper bound: "abc" with min 1 and max 2 fails normally but
            // passes here.
            if (ignoreOversize)
                return s.Length >= min;

            return s.Length >= min && s.Length <= max;
        }

        public static string ToSqlLike(this string parameter, bool onEnd = true, bool onStart = false)
        {
            // Null or empty input becomes a lone "%", which matches everything.
            if (string.IsNullOrEmpty(parameter))
                return "%";

            // Leading and trailing % and spaces are stripped before new wildcards are added: "
            // abc% " gives "abc%", or "%abc%" with onStart set too.
            var result = parameter.Trim(new[] { '%',' '});
            if (onEnd)
                result = result + "%";
            if (onStart)
                result = "%"+ result;
            // Collapses doubled wildcards, as when "%" trims to empty and both ends are requested:
            // "" to "%" to "%%", which becomes "%".
            return result.Replace("%%", "%");
        }

        public static string ReplaceSqlQuotes(this string sql)
        {
            // Doubles each single quote for a SQL string literal, so "it's" becomes "it''s"; null
            // yields an empty string.
            return (sql ?? "").Replace("'", "''");
        }

        public static string GetKey()
        {
            // A new GUID as 32 lowercase hex characters with the hyphens removed.
            return Guid.NewGuid().ToString().Replace("-", "");
        }

        public static string CalculateMD5Hash(string input)
        {
            var md5 = System.Security.Cryptography.MD5.Create();
            var inputBytes = System.Text.Encoding.UTF8.GetBytes(input);
            // Hashes the UTF-8 bytes of the input; null input throws.
            var hash = md5.ComputeHash(inputBytes);

            var sb = new StringBuilder();
            for (int i = 0; i < hash.Length; i++)
            {
                // Each of the 16 hash bytes becomes two uppercase hex digits, giving a
                // 32-character string.
                sb.Append(hash[i].ToString("X2"));
            }
            return sb.ToString();
        }

        public static string FormatAddress(string street1, string street2, string zip, string city, string countryId)
        {
            // Adresse zusammensetzen
            string address = street1.Trim() + ", ";
            // street2 is added only when non-empty, so ("S1", null, "Z", "C", null) gives "S1, Z
            // C". street1 is trimmed and must not be null; the other parts are used as given.
            if (!string.IsNullOrEmpty(street2))
            {
                address = address + street2 + ", ";
            }

            address = address + zip + " " + city;
            if (!string.IsNullOrEmpty(countryId))
            {
                address = address + ", " + countryId;
            }

            return address;
        }


        public static string Truncate(this string text, int maxCharacters, string sufix = "...")
        {
            if (string.IsNullOrEmpty(text))
                return text;

            //falls es zu lange ist, wird der String abgeschnitten und ein ... angehängt
            if (text.Length > maxCharacters)
            {
                // The result is exactly maxCharacters long including the suffix: "abcdefgh" with 5
                // gives "ab...". maxCharacters must be at least the suffix length, or Substring
                // throws.
                return text.Substring(0, maxCharacters - sufix.Length) + sufix;
            }

            return text;
        }

        public static bool HasValue(this string value)
        {
            return !string.IsNullOrEmpty(value);
        }


        /// <summary>
        /// konvertiert den Inhalt eines Files in eine Base64-Kodierung
        /// </summary>
        public static string ConvertToBase64(this FileInfo file)
        {
            using (FileStream filestream = new FileStream(file.FullName, FileMode.Open, FileAccess.Read))
            {
                using (BinaryReader binaryReader = new BinaryReader(filestream))
                {
                    // Reads the whole file into memory at once; a length above Int32.MaxValue
                    // makes Convert.ToInt32 throw OverflowException.
                    byte[] bytes = binaryReader.ReadBytes(Convert.ToInt32(filestream.Length));
                    return Convert.ToBase64String(bytes);
                }
            }
        }

        /// <summary>
        /// konviert einen String in ein Byte-Array
        /// </summary>
        public static Byte[] GetBytes(this String value)
        {
            // Copies the raw UTF-16 code units, two bytes per char in memory order, with no
            // encoding step: "AB" becomes four bytes, and GetString reverses it.
            Byte[] byteArray = new Byte[value.Length * 2];
            Buffer.BlockCopy(value.ToCharArray(), 0, byteArray, 0, byteArray.Length);
            return byteArray;
        }


        /// <summary>
        /// konviert ein Byte-Array in einem String
        /// </summary>
        public static String GetString(this Byte[] bytes)
        {
            // Expects an even byte count, as GetBytes produces; with an odd count BlockCopy would
            // write past the char buffer and throw.
            Char[] charArray = new Char[bytes.Length / 2];
            Buffer.BlockCopy(bytes, 0, charArray, 0, bytes.Length);
            return new String(charArray);
        }

        public static string GetTimetoken(int validForMinutes)
        {
            //to get time token string valid the given minutes

            if (validForMinutes < 1)
                validForMinutes = 1;

            if (validForMinutes > 44640) //31 days
                validForMinutes = 44640;

            // The token holds the expiry moment in UTC ticks, now plus the clamped minutes, not
            // the creation time.
            DateTime dt = DateTime.UtcNow;
            dt = dt.AddMinutes(validForMinutes);
            long ticks = dt.Ticks;
            // The custom format pads the tick count to 20 digits and splits them into ten
            // two-digit groups, each followed by a placeholder letter and the ¦ separator.
            var value = ticks.ToString("00a¦00b¦00c¦00d¦00e¦00f¦00g¦00h¦00i¦00j");
            // The seed is the digits of the tick string from index 12 on, so the filler digits
            // follow from the ticks themselves.
            var r = new Random(Int32.Parse(ticks.ToString().Substring(12)));

            // Each placeholder letter becomes a digit from 0 to 8, so every group has three
            // digits: two real ones and one filler.
            foreach (char c in "abcdefghij")
                value = value.Replace(c.ToString(), r.Next(0, 9).ToString());

            string[] parts = value.Split('¦');

            // Emits the groups in a fixed shuffled order, giving a 30-digit token;
            // ValidateTimetoken applies the inverse order.
            return parts[3] + parts[8] + parts[4] + parts[9] + parts[0] + parts[7] + parts[2] + parts[5] + parts[1] + parts[6];
        }
        public static bool ValidateTimetoken(string timetoken)
        {
            // Only 30-character tokens are considered; anything else is rejected at once.
            if (string.IsNullOrEmpty(timetoken) || timetoken.Length != 30)
                return false;

            string[] token = new string[10];

            // Keeps the first two characters of each three-character group and drops the filler
            // digit.
            for (int i = 0; i < 10; i++)
                token[i] = timetoken.Substring(i * 3, 2);

            try
            {
                // Reassembles the groups in the inverse order: token slot 4 held group 0, slot 8
                // held group 1, and so on, which restores the padded expiry ticks.
                if (Int64.TryParse(token[4] + token[8] + token[6] + token[0] + token[2] + token[7] + token[9] + token[5] + token[1] + token[3], out long strTicks))
                {
                    DateTime dt = DateTime.UtcNow;
                    // Valid while the current UTC ticks have not passed the expiry; non-digit
                    // content fails TryParse and returns false.
                    return dt.Ticks <= strTicks ? true : false;
                }
                return false;
            }
            catch
            {
                return false;
            }
        }




        /// <summary>
        /// general Extensions
        /// </summary>
        public static bool In<T>(this T obj, params T[] args)
        {
            // Uses the default equality of T: 3.In(1, 2, 3) is true and 4.In(1, 2, 3) is false.
            return args.Contains(obj);
        }

        public static bool NotIn<T>(this T obj, params T[] args)
        {
            return !args.Contains(obj);
        }

        public static bool Between(this decimal num, decimal lower, decimal upper, bool inclusive = false)
        {
            // inclusive decides whether the bounds count: 5 between 1 and 5 is false by default
            // and true when inclusive.
            if (inclusive)
                return lower <= num && num <= upper;

            return lower < num && num < upper;
        }

        public static T With<T>(this T item, Action<T> action)
        {
            // Runs the action and returns the same item for inline chaining. For a struct T, the
            // action works on a copy, so its changes do not reach the returned value.
            action(item);
            return item;
        }

        public static bool Like(this string toSearch, string toFind)
        {
            // Turns a SQL LIKE pattern into an anchored regex. Metacharacters are escaped first,
            // then _ matches one character and % matches any run, newlines included via
            // Singleline. "ab%" matches "abc" and "a_c" matches "abc"; case must match.
            return new Regex(@"\A" + new Regex(@"\.|\$|\^|\{|\[|\(|\||\)|\*|\+|\?|\\").Replace(toFind, ch => @"\" + ch).Replace('_', '.').Replace("%", ".*") + @"\z", RegexOptions.Singleline).IsMatch(toSearch);
        }


        public static bool IsNull<T>(this T currentValue)
        {
            // For a non-nullable value type this is always false; for Nullable<T> it reports a
            // missing value.
            return currentValue == null;
        }

        public static T IsNullSetDefault<T>(this T currentValue, T defaultValue)
        {
            // Returns defaultValue only when currentValue is null, so a non-nullable value type
            // always comes back unchanged.
            return (currentValue == null) ? defaultValue : currentValue;
        }

        public static T GetDefaultValue<T>(this T value)
        {
            // Ignores the value and returns default(T): 0 for int, null for reference types.
            return default(T);
        }

        public static string FormatWithMask(this string input, string mask)
        {
            if (string.IsNullOrEmpty(input))
            {
                // Null or empty input is returned as given, without any mask literals.
                return input;
            }

            var result = string.Empty;
            var inputIndex = 0;
            // Each '#' takes the next input character, and other mask characters are copied:
            // "12345678" with "##.##.####" gives "12.34.5678". Surplus input is dropped, and
            // "1234" with "###-###" gives "123-4", since literals are still emitted.
            foreach (var maskChar in mask)
            {
                if (maskChar == '#')
                {
                    if (inputIndex < input.Length)
                    {
                        result += input[inputIndex];
                        inputIndex++;
                    }
                }
                else
                {
                    result += maskChar;
                }
            }

            return result;
        }


        /// <summary>
        /// Normalisiert einen Pfad so, dass er vollständig aufgelöst und konsistent ist.
        /// </summary>
        /// <param name="path">Der zu normalisierende Pfad.</param>
        /// <param name="basePath">Ein optionaler Basisordner, um Pfadangriffe zu verhindern.</param>
        /// <returns>Der normalisierte Pfad.</returns>
        public static string NormalizePath(this string path, string basePath = null)
        {
            if (string.IsNullOrWhiteSpace(path))
            {
                // A blank path throws rather than resolving to the current directory.
                throw new ArgumentException("Path cannot be null or empty.", nameof(path));
            }

            // Vollständigen Pfad auflösen und Trailing-Separators entfernen
            string fullPath = Path.GetFullPath(path).TrimEnd(
                Path.DirectorySeparatorChar,
                Path.AltDirectorySeparatorChar
            );

            // A relative path is first resolved against the current directory. When basePath is
            // given, it is resolved again against the base, and ".." segments collapse before the
            // containment test.
            if (!string.IsNullOrWhiteSpace(basePath))
            {
                // Basisordner ebenfalls auflösen und Trailing-Separators entfernen
                string fullBasePath = Path.GetFullPath(basePath).TrimEnd(
                    Path.DirectorySeparatorChar,
                    Path.AltDirectorySeparatorChar
                );

                // Kombiniere, wenn der Pfad relativ ist
                fullPath = Path.IsPathFullyQualified(path) ? fullPath : Path.GetFullPath(Path.Combine(fullBasePath, path));

                // Stelle sicher, dass der resultierende Pfad innerhalb des Basisordners bleibt
                if (!fullPath.Equals(fullBasePath, StringComparison.OrdinalIgnoreCase)
                    && !fullPath.StartsWith(fullBasePath + Path.DirectorySeparatorChar, StringComparison.OrdinalIgnoreCase))
                {
                    // The result must equal the base or sit below the base plus a separator,
                    // compared ignoring case, so base /data rejects /data2 and /data/../etc.
                    throw new ArgumentException("The resolved path does not start with the specified base path.");
                }
            }

            // Returned without trailing separators, so "/data/x/" comes back as "/data/x".
            return fullPath;
        }
    }
}

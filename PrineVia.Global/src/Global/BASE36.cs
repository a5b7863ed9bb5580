/*
 * Converts between integers and strings of digits 0-9 and upper-case A-Z in base 36. Encode
 * collects digits least significant first and then reverses them; Decode walks the string from its
 * last character with a growing power of 36.
 */
using System;
using System.Text;

namespace PrineVia.Global
{
    internal class BASE36
    {
        /// <summary>
        /// This is built from a const, which the compiler substitutes directly, so the order of
        /// these two field declarations does not matter.
        /// </summary>
        private static readonly char[] _charArray = _charList.ToCharArray();
        private const string _charList = "0123456789ABCDEFGHIJKLMNOPQRSTUVWXYZ";

        public static long Decode(string input)
        {
            long result = 0;
            double pow = 0;

            // Example: "1Z" gives 35*1 + 1*36 = 71. An empty string gives 0, and any character
            // outside the list, including a lower-case letter, gives -1.
            for (var i = input.Length - 1; i >= 0; --i)
            {
                var c = input[i];
                var digit = _charList.IndexOf(c);
                if (digit > -1)
                {
                    result += digit * (long)Math.Pow(_charList.Length, pow);
                }
                else
                {
                    return -1;
                }
                ++pow;
            }
            return result;
        }

        public static string Encode(ulong input)
        {
            StringBuilder sb = new StringBuilder();
            // The do-while makes an input of 0 encode as "0" rather than as an empty string.
            do
            {
                sb.Append(_charArray[input % (ulong)_charList.Length]);
                input /= (ulong)_charList.Length;
            } while (input != 0);

            return Reverse(sb.ToString());
        }

        private static string Reverse(string s)
        {
            char[] charArray = s.ToCharArray();
            Array.Reverse(charArray);
            return new string(charArray);
        }
    }
}

/*
 * Stores a read-only start and end date and converts the pair to and from sixteen characters, two
 * yyyyMMdd dates back to back.
 */
using System;

// ReSharper disable InconsistentNaming
namespace PrineVia.Global
{
    public struct DTMPeriod_Dto
    {
        public readonly DateTime From;

        public readonly DateTime To;

        public DTMPeriod_Dto(DateTime from, DateTime to)
        {
            From = from;
            To = to;
        }

        public static DTMPeriod_Dto Parse(string text)
        {
            // Characters 0 to 7 give the start and 8 to 15 the end, so text shorter than sixteen
            // characters makes Substring throw.
            var from = text?.Substring(0, 8);
            var to = text?.Substring(8, 8);
            return new DTMPeriod_Dto(from.ParseEdiDate("yyyyMMdd", null), to.ParseEdiDate("yyyyMMdd", null));
        }

        /// <summary>
        /// Writes the same layout Parse reads, though any time of day is not written.
        /// </summary>
        public override string ToString() => $"{From:yyyyMMdd}{To:yyyyMMdd}";

        public static implicit operator string(DTMPeriod_Dto value) => value.ToString();

        public static explicit operator DTMPeriod_Dto(string value) => Parse(value);
    }
}

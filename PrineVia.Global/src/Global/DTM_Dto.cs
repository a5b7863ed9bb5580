/*
 * Pairs a date and time with an integer ID and code; only the date and time appear as text, in the
 * current culture's format.
 */
using System;
// ReSharper disable UnusedAutoPropertyAccessor.Global

namespace PrineVia.Global
{
    public class DTM_Dto
    {
        public int ID { get; set; }

        public DateTime DateTime { get; set; }

        public int Code { get; set; }

        public override string ToString() => DateTime.ToString();
    }
}

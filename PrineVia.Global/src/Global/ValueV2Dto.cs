/*
 * Holds one keyed configuration value in several nullable typed slots; nothing here enforces that
 * only one slot is filled, so a reader must decide which slot to use, for example the one that is
 * not null.
 */
using System;

namespace PrineVia.Global
{
    public class ValueV2Dto
    {
        public string Key { get; set; }
        public string StringValue { get; set; }
        public bool? BooleanValue { get; set; }
        public DateTime? DateTimeValue { get; set; }
        public long? LongValue { get; set; }
        public decimal? DecimalValue { get; set; }
    }
}

/*
 * Carries a date and time with a function number and a code, and converts implicitly to that
 * DateTime.
 */
using System;

namespace PrineVia.Global
{
    public class DateTimePeriod_Dto
    {
        public int Function { get; set; }

        public virtual DateTime Value { get; set; }

        public string Code { get; set; }

        /// <summary>
        /// Reads Value from the input, so converting a null instance throws NullReferenceException.
        /// </summary>
        public static implicit operator DateTime(DateTimePeriod_Dto input) => input.Value;

        public override string ToString() => Value.ToString();
    }
}

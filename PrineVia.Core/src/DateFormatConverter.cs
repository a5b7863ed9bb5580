/*
 * Formats DateTime JSON values with a format string given in each attribute.
 */
using Newtonsoft.Json.Converters;

namespace PrineVia.Core
{    
    public class DateFormatConverter : IsoDateTimeConverter
    {
        public DateFormatConverter(string format)
        {
            DateTimeFormat = format;
        }
    }
}

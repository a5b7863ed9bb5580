// ReSharper disable UnusedAutoPropertyAccessor.Global

namespace PrineVia.Global
{
    /// <summary>
    /// Holds currency usage, ISO identification and currency type as plain text.
    /// </summary>
    public class CUX_Dto
    {
        public string CurrencyUsage { get; set; }

        public string CurrencyIdentificationIso { get; set; }

        public string CurrencyType { get; set; }

        /// <summary>
        /// Falls back to an empty string when the ISO identification is null, so the text is never
        /// null.
        /// </summary>
        public override string ToString() => CurrencyIdentificationIso ?? "";
    }
}

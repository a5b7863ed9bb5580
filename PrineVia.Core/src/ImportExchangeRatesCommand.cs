/*
 * Request to import exchange rates for a list of currencies, with a flag for overwriting rates,
 * plus an empty response type.
 */
using PrineVia.Standalone;

namespace PrineVia.Core
{
    public class ImportExchangeRatesCommand : CommandBase, ICommand, IMessage
    {
        public const string Route = "api/General/ImportExchangeRates";

        public override string ApiRoute => Route;

        /// <summary>
        /// comma separated list of currencies (usd,gbp...)
        /// </summary>
        public string Currencies { get; set; }

        /// <summary>
        /// False when the command is built without Create; Create has no default for it, so callers
        /// must choose explicitly.
        /// </summary>
        public bool OverwriteRate { get; set; }

        public static ImportExchangeRatesCommand Create(string currencies, bool overwriteRate) => new ImportExchangeRatesCommand()
        {
            Currencies = currencies,
            OverwriteRate = overwriteRate
        };
    }
    public class ExchangeRatesReponse : ResponseBase { }
}

/*
 * Parameterless request for the eBilling print definitions, paired with PrintdefinitionResponse, a
 * list response of PrintdefinitionConfigDto items, the same DTO type that the set-layouts command
 * sends.
 */
using PrineVia.Global;
using PrineVia.Standalone;

namespace PrineVia.Core
{
    public class EBillingGePrintdefinitionsCommand : CommandBase
    {
        public const string Route = "api/eBilling/GetPrintdefinitions";

        public override string ApiRoute => Route;

        public static EBillingGePrintdefinitionsCommand Create() => new EBillingGePrintdefinitionsCommand();
    }

    public class PrintdefinitionResponse : ListResponse<PrintdefinitionConfigDto> { }
}

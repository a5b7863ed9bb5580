/*
 * Parameterless request for the eBilling layouts, paired with LayoutResponse, a list response of
 * LayoutDto items that holds the result.
 */
using PrineVia.Global;
using PrineVia.Standalone;

namespace PrineVia.Core
{
    public class EBillingGetLayoutsCommand : CommandBase
    {
        public const string Route = "api/eBilling/GetLayouts";

        public override string ApiRoute => Route;

        public static EBillingGetLayoutsCommand Create() => new EBillingGetLayoutsCommand();
    }

    public class LayoutResponse : ListResponse<LayoutDto> { }
}

/*
 * Request that sends a list of print definition configs to the set-layouts route.
 */
using PrineVia.Global;
using PrineVia.Standalone;
using System.Collections.Generic;

namespace PrineVia.Core
{
    public class EBillingSetLayoutsCommand : CommandBase
    {
        public const string Route = "api/eBilling/SetLayouts";

        public override string ApiRoute => Route;

        public List<PrintdefinitionConfigDto> PrintdefinitionList { get; set; }

        /// <summary>
        /// Create stores the caller's list reference as is, so later changes to that list show in
        /// the command, and a null argument leaves the property null.
        /// </summary>
        public static EBillingSetLayoutsCommand Create(List<PrintdefinitionConfigDto> printdefinitionList) => new EBillingSetLayoutsCommand()
        {
            PrintdefinitionList = printdefinitionList
        };
    }
}

/*
 * Request that sets the batch-print path for eBilling.
 */
using PrineVia.Global;
using PrineVia.Standalone;

namespace PrineVia.Core
{
    public class EBillingConfigureBatchprintCommand : CommandBase
    {
        public const string Route = "api/eBilling/ConfigureBatchprint";

        public override string ApiRoute => Route;

        public string BatchprintPath { get; set; }

        /// <summary>
        /// UserCode is not declared in this class, so it comes from CommandBase; Create fills it
        /// together with the path.
        /// </summary>
        public static EBillingConfigureBatchprintCommand Create(string batchprintPath, string userCode) => new EBillingConfigureBatchprintCommand()
        {
            BatchprintPath = batchprintPath,
            UserCode = userCode
        };
    }
}

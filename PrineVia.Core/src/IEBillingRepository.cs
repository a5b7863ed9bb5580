/*
 * Repository contract for e-billing that reads layouts and print definitions, updates layouts,
 * configures batch printing and checks for invoices ready to print.
 */
using System.Collections.Generic;
using PrineVia.Core.EntityFramework;
using PrineVia.Standalone;

namespace PrineVia.Core
{
    public interface IEBillingRepository : IRepository
    {
        List<LayoutDto> GetLayouts();
        List<PrintdefinitionConfigDto> GetPrintdefinitions();
        ResponseBase LayoutUpdateAsync(EBillingSetLayoutsCommand message);
        ResponseBase ConfigureBatchprint(EBillingConfigureBatchprintCommand message);
        ResponseBase CheckForReadyToPrintInvoices();
        /// <summary>
        /// These three setup methods return void, unlike the ResponseBase methods above.
        /// </summary>
        void SetupPrintDefinition(PrintdefinitionConfigDto printdef);
        void SetupBatchprint(string batchprintPath, string userCode);
        void UpdateLayoutOnPrintdefinition(string printDefCode, string layoutCode);
    }        
}

/*
 * Repository contract between the ERP and a document management system. It processes and prints
 * pending document queues, sends, aliases and downloads DMS documents, reads records by a since
 * date and creates purchase invoices. A large group of Export methods pushes master and
 * transaction data out. Synchronous helpers build document relations and export metadata. The
 * queue and DMS document calls take a RelationDto that names the relation they act on.
 */
using System.Collections.Generic;
using System.IO;
using System.Threading.Tasks;
using PrineVia.Core.Dtos;
using PrineVia.Core.EntityFramework;
using PrineVia.Global;

namespace PrineVia.Core
{
    public interface IDocumentRepositoryV2 : IRepository
    {
        Task<bool> ProcessPendingDocumentQueue(RelationDto relation);
        Task<bool> PrintPendingDocumentQueue(RelationDto relation);
        /// <summary>
        /// metaDataOnly defaults to false, so callers can leave it out.
        /// </summary>
        Task<bool> SendDocumentToDMS(FileInfo filename, EDocContainerDtoV2 container, RelationDto relation, bool metaDataOnly = false);
        Task<bool> CreateEDocumentAlias(string objectId, EDocContainerDtoV2 container, RelationDto relation);
        Task<Stream> DownloadDocumentFromDMS(string documentId, RelationDto relation);
        Task<string> ResolveFilename(RelationDto relation, string objectId);
        Task<DocuvitaObject> GetMetadata(RelationDto relation, string objectId, string voucherNumber);

        /// <summary>
        /// GetProjects is the only synchronous getter here, and its return type is fully qualified
        /// as PrineVia.Core.Dtos.ProjectDto.
        /// </summary>
        List<PrineVia.Core.Dtos.ProjectDto> GetProjects();
        /// <summary>
        /// Each getter takes a since date; GetBusinessPartners also takes a partner type that
        /// defaults to "S".
        /// </summary>
        Task<List<ItemDmsDto>> GetItems(System.DateTime since);
        Task<List<BusinessPartnerDmsDto>> GetBusinessPartners(System.DateTime since, string businessPartnerType = "S");
        Task<List<PurchaseOrderDmsDto>> GetPurchaseOrders(System.DateTime since);
        Task<List<GoodsReceiptDmsDto>> GetGoodsReceipts(System.DateTime since);
        Task<CreatePurchaseInvoiceDmsResponse> CreatePurchaseInvoice(CreatePurchaseInvoiceDmsCommand command);
        Task<CreatePurchaseInvoiceDmsResponse> CreateServicePurchaseInvoice(CreateServicePurchaseInvoiceDmsCommand command);

        /// <summary>
        /// In every export that has them, fullExport and checkUpdateDate default to false; only the
        /// order, receipt and invoice exports take checkUpdateDate.
        /// </summary>
        Task<bool> ExportItems(bool fullExport = false);
        Task<bool> ExportBusinessPartner(bool fullExport = false);
        Task<bool> ExportPurchaseOrders(bool fullExport = false, bool checkUpdateDate = false);
        Task<bool> ExportGoodsReceiept(bool fullExport = false, bool checkUpdateDate = false);
        Task<bool> ExportPurchaseInvoice(bool fullExport = false, bool checkUpdateDate = false);
        Task<bool> ExportProjects(bool fullExport = false);
        Task<bool> ExportCurrencies();
        Task<bool> ExportVat();
        Task<bool> ExportCountries();
        Task<bool> ExportEmployee();

        Task<bool> ExportCostCenters();
        Task<bool> ExportPaymentConditions();
        Task<bool> ExportUnits();
        /// <summary>
        /// The unit ratio, price unit and article variation exports default itemCode to an empty
        /// string.
        /// </summary>
        Task<bool> ExportUnitRatio(string itemCode = "");
        Task<bool> ExportPriceUnit(string itemCode = "");
        Task<bool> ExportArticleVariations(string itemCode = "");
        Task<bool> ExportLedgerAccounts();
        Task<bool> ExportIncoterms();

        /// <summary>
        /// Both Blp methods return ResponseBase instead of a bool.
        /// </summary>
        Task<ResponseBase> ProceedBlpInvoices(BlpDocAddCommand docAddCommand);
        Task<ResponseBase> ProceedBlpOrderConfirmations(BlpOrderConfirmationCommand orderConfirmationCommand);

        bool IsStandardDocument(string fileName);
        string GetExistingDmsObjectCode(string code);

        /// <summary>
        /// CreateDocRelation and AddDocRelationLine have the same parameters and both return a
        /// string; sapDocument defaults to false and category to an empty string.
        /// </summary>
        string CreateDocRelation(string documentCode, SapObjectDto sapObject, string docNum,
           bool sapDocument = false, string category = "");
        string AddDocRelationLine(string documentCode, SapObjectDto sapObject, string docNum,
            bool sapDocument = false, string category = "");

        /// <summary>
        /// ExportMetadata takes a line number and many identifiers; fileName, category and
        /// categoryKey default to empty strings.
        /// </summary>
        bool ExportMetadata(string folderPath, string participantId, SapObjectDto sapObject, string documentCode, string reference, string docNum,
            string mandantenNr, int lineNum, string fileName = "", string category = "", string categoryKey = "");
        string GetSapDocumentLine(string code);
        bool CheckAutoExportExist();
    }
}

/*
 * Declares logistic item operations keyed by code or document entry: fetch pending entries, mark
 * running, set status or error message, read delivery details, print deliveries, stock transfers
 * and return requests, and clean up old history.
 */
namespace PrineVia.Core;

public interface ILogisticRepository : IRepository 
{
    /// <summary>
    /// procCount defaults to 5 when omitted.
    /// </summary>
    Task<List<LogisticHistoryDto>> GetPendingLogisticItems(int amount, int procCount = 5);
    
    Task<bool> GetItemRunningStatus(string code);
    Task SetItemRunning(string code, bool isRunning);
    
    Task SetItemStatus(string code, string itemStatus);
    Task SetItemStatusByDocEntry(int docEntry, string itemStatus);
    
    Task<LogisticDeliveryDto> GetDeliveryDetails(int docEntry);
    Task<bool> PrintDelivery(int docEntry, string printdefinitionCode, string lisaDatabaseName = "", string printerId = "");
    Task<bool> PrintStockTransfer(int docEntry, string printdefinitionCode, string lisaDatabaseName = "", string printerId = "");
    Task<bool> PrintReturnRequest(int docEntry, string printdefinitionCode, string lisaDatabaseName = "", string printerId = "");
    
    Task SetItemErrorMessage(string code, string message);
    
    /// <summary>
    /// Takes the age threshold as a number of weeks.
    /// </summary>
    Task CleanUpLogHistory(int weeks);
}

/*
 * Writes one log table entry with direction, type and status enums and returns a bool.
 */
namespace PrineVia.Core;

public interface ISapRepository
{
    Task<bool> InsertLogTable(string messageId, string message, string messageDetails, int? docNum, int? docEntry, int? objType, LogDirection direction, LogType messageType, string messageSubType, LogStatus status);
}

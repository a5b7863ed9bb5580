namespace Logistics;

/// <summary>
/// Do not change any values here!
/// </summary>
/// 
[Flags]
public enum PermissionEnum
{
    None = 0, // No permission
    StockCounting = 1 << 0, // Permission. StockCounting (00000001)
    StockInfo = 1 << 1, // Permission. StockInfo (00000010)
    StockShift = 1 << 2, // Permission. StockShift (00000100)
    TimeAttendance = 1 << 3, // Permission. TimeAttendance (00001000)
    GoodReceipt = 1 << 4, // Permission. GoodReceipt (00010000)
    StockPicklist = 1 << 5, // Permission. StockPicklist (00100000)
    ReArrangement = 1 << 6, // Permission. ReArrangement (01000000)
    StockPacklist = 1 << 7, // Permission. StockPacklist (10000000)
    SalesReturn = 1 << 8, // Permission. SalesReturn
    ReArrangementDraft = 1 << 9, // Permission. ReArrangementDraft                 
    Delivery = 1 << 11, // Permission. Delivery
    SalesOrder = 1 << 12, // Permission. SalesOrder
    ProdOrder = 1 << 13, // Permission. ProdOrder
    ServiceCall = 1 << 14, // Permission. ServiceCall
    ProdOrderIxreno = 1 << 15, // Permission. ProdOrderIxreno
    Kanban = 1 << 16, // Permission. Kanban
}

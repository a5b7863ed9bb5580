// Stand-in routes of the backend: stock transfers and transfer requests (api/StockTransaction/*). Not the real service.
using System.Net;
using PrineVia.Core;
using static Backend.BackendExtensions;

namespace Backend;

public static class StockTransactionRoutes
{
    public static void Map(WebApplication app)
    {
        app.Post<StockTransactionLinesQuery, StockTransactionLinesResponse>(StockTransactionLinesQuery.Route, (q, s) => new()
        {
            Values = Open(s, q.FromWarehouse, q.ToWarehouse, q.StockTransferType) is { } t ? t.Lines.Select(l => Line(s, t, l)).ToList() : new()
        });

        app.Post<StockTransactionLineAddCommand, StockTransactionLineAddResponse>(StockTransactionLineAddCommand.Route, (c, s) =>
        {
            var item = s.FindItem(c.Item?.ItemCode ?? "");
            if (item == null)
                return Fail<StockTransactionLineAddResponse>(HttpStatusCode.NotFound, $"no item {c.Item?.ItemCode}");
            if (c.Item.Quantity <= 0)
                return Fail<StockTransactionLineAddResponse>(HttpStatusCode.BadRequest, "the quantity must be above 0");
            var t = Open(s, c.FromWarehouse, c.ToWarehouse, c.StockTransferType);
            if (t == null)
                s.Transfers.Add(t = new()
                {
                    DocEntry = s.Transfers.Select(x => x.DocEntry).DefaultIfEmpty(0).Max() + 1, Type = c.StockTransferType,
                    FromWarehouse = c.FromWarehouse, ToWarehouse = c.ToWarehouse
                });
            var line = c.Item.PosNumber >= 0
                ? t.Lines.Find(l => l.LineNum == c.Item.PosNumber)
                : t.Lines.Find(l => l.ItemCode == item.ItemCode && (c.Item.MeasureUnit == -1 || l.UomEntry == c.Item.MeasureUnit));
            if (c.Item.PosNumber >= 0 && line == null)
                return Fail<StockTransactionLineAddResponse>(HttpStatusCode.NotFound, $"no line {c.Item.PosNumber} in transfer {t.DocEntry}");
            var quantity = c.Item.PosNumber >= 0 ? c.Item.Quantity : (line?.Quantity ?? 0) + c.Item.Quantity;
            var uom = line?.UomEntry ?? c.Item.MeasureUnit;
            if (t.Type == StockTransferEnum.Draft && item.ManagementMethod == ManagementMethodEnum.None
                && quantity * Factor(item, uom) > s.OnHand(item.ItemCode, t.FromWarehouse))
                return Fail<StockTransactionLineAddResponse>(HttpStatusCode.Conflict, $"{item.ItemCode}: only {s.OnHand(item.ItemCode, t.FromWarehouse)} in stock in {t.FromWarehouse}");
            if (line == null)
                t.Lines.Add(line = new() { LineNum = t.Lines.Select(l => l.LineNum + 1).DefaultIfEmpty(0).Max(), ItemCode = item.ItemCode, UomEntry = uom });
            line.Quantity = quantity;
            return new() { DocEntry = t.DocEntry, LineNum = line.LineNum };
        });

        app.Post<StockTransactionAddCommand, StockTransactionAddResponse>(StockTransactionAddCommand.Route, (c, s) =>
        {
            var t = Open(s, c.FromWarehouse, c.ToWarehouse, c.StockTransferType);
            if (t == null || t.Lines.Count == 0)
                return Fail<StockTransactionAddResponse>(HttpStatusCode.NotFound, $"nothing to transfer from {c.FromWarehouse} to {c.ToWarehouse}");
            if (t.Type == StockTransferEnum.Draft && Shortage(s, t) is { } shortage)
                return Fail<StockTransactionAddResponse>(HttpStatusCode.Conflict, shortage);
            if (t.Type == StockTransferEnum.Draft)
                foreach (var line in t.Lines)
                    Move(s, t, line);
            t.Closed = true;
            return new();
        });

        app.Post<StockTransactionRemoveCommand, StockTransactionRemoveResponse>(StockTransactionRemoveCommand.Route, (c, s) =>
            s.Transfers.Remove(Open(s, c.FromWarehouse, c.ToWarehouse, c.StockTransferType))
                ? new()
                : Fail<StockTransactionRemoveResponse>(HttpStatusCode.NotFound, $"no draft from {c.FromWarehouse} to {c.ToWarehouse}"));

        app.Post<StockTransactionDetailQuery, StockTransactionDetailResponse>(StockTransactionDetailQuery.Route, (q, s) =>
            Find(s, q.DocEntry, q.LineNum) is ({ } t, { } l)
                ? new() { Value = Line(s, t, l) }
                : Fail<StockTransactionDetailResponse>(HttpStatusCode.NotFound, $"no line {q.LineNum} in transfer {q.DocEntry}"));

        app.Post<StockTransactionBatchLinesQuery, StockTransactionBatchLinesResponse>(StockTransactionBatchLinesQuery.Route, (q, s) => new()
        {
            Values = Find(s, q.DocEntry, q.LineNum).Line?.SerialBatches.Select(b => new StockTransferBatchLineDto
            {
                BatchNumber = b.Number, LineNum = b.LineNum, Quantity = b.Quantity,
                ExpirationDateFormated = s.Batches.Find(x => x.BatchNumber == b.Number)?.ExpirationDate?.ToString("dd.MM.yyyy") ?? ""
            }).ToList() ?? new()
        });

        app.Post<StockTransactionSerialLinesQuery, StockTransactionSerialLinesResponse>(StockTransactionSerialLinesQuery.Route, (q, s) => new()
        {
            Values = Find(s, q.DocEntry, q.LineNum).Line?.SerialBatches.Select(b => new StockTransferSerialLineDto
            {
                SerialNumber = b.Number, LineNum = b.LineNum,
                CreateDateFormated = s.Serials.Find(x => x.SerialNumber == b.Number)?.InDate?.ToString("dd.MM.yyyy") ?? ""
            }).ToList() ?? new()
        });

        app.Post<StockTransactionLineSerialBatchAddCommand, StockTransactionLineSerialBatchAddResponse>(StockTransactionLineSerialBatchAddCommand.Route, (c, s) =>
        {
            if (Find(s, c.DocEntry, c.LineNum) is not ({ } t, { } line))
                return Fail<StockTransactionLineSerialBatchAddResponse>(HttpStatusCode.NotFound, $"no line {c.LineNum} in transfer {c.DocEntry}");
            var serial = s.FindItem(line.ItemCode).ManagementMethod == ManagementMethodEnum.Serial;
            var quantity = serial ? 1 : c.Quantity;
            var given = line.SerialBatches.Find(b => b.Number == c.SerialBatchNum);
            var available = serial
                ? s.Serials.Count(x => x.ItemCode == line.ItemCode && x.SerialNumber == c.SerialBatchNum && x.WhsCode == t.FromWarehouse)
                : s.Batches.Where(x => x.ItemCode == line.ItemCode && x.BatchNumber == c.SerialBatchNum && x.WhsCode == t.FromWarehouse).Sum(x => x.Quantity);
            if (quantity <= 0)
                return Fail<StockTransactionLineSerialBatchAddResponse>(HttpStatusCode.BadRequest, "the quantity must be above 0");
            if (available == 0)
                return Fail<StockTransactionLineSerialBatchAddResponse>(HttpStatusCode.Conflict, $"{c.SerialBatchNum} of {line.ItemCode} is not in {t.FromWarehouse}");
            if ((serial && given != null) || (given?.Quantity ?? 0) + quantity > available)
                return Fail<StockTransactionLineSerialBatchAddResponse>(HttpStatusCode.Conflict, $"{c.SerialBatchNum}: only {available} in {t.FromWarehouse}");
            if (given == null)
                line.SerialBatches.Add(given = new() { LineNum = line.SerialBatches.Select(b => b.LineNum + 1).DefaultIfEmpty(0).Max(), Number = c.SerialBatchNum });
            given.Quantity += quantity;
            line.Quantity = line.SerialBatches.Sum(b => b.Quantity);
            return new();
        });

        app.Post<StockTransactionLineRemoveCommand, StockTransactionLineRemoveResponse>(StockTransactionLineRemoveCommand.Route, (c, s) =>
        {
            if (Find(s, c.DocEntry, c.PosNumber) is not ({ } t, { } line))
                return Fail<StockTransactionLineRemoveResponse>(HttpStatusCode.NotFound, $"no line {c.PosNumber} in transfer {c.DocEntry}");
            if (c.SerialBatchLineNum < 0)
                t.Lines.Remove(line);
            else if (line.SerialBatches.RemoveAll(b => b.LineNum == c.SerialBatchLineNum) == 0)
                return Fail<StockTransactionLineRemoveResponse>(HttpStatusCode.NotFound, $"no batch or serial {c.SerialBatchLineNum} on line {c.PosNumber}");
            else if (line.SerialBatches.Count > 0)
                line.Quantity = line.SerialBatches.Sum(b => b.Quantity);
            return new();
        });
    }

    private static Transfer Open(Store s, string from, string to, StockTransferEnum type) =>
        s.Transfers.Find(t => !t.Closed && t.FromWarehouse == from && t.ToWarehouse == to && t.Type == type);

    private static (Transfer Transfer, TransferLine Line) Find(Store s, int docEntry, int lineNum) =>
        s.Transfers.Find(t => !t.Closed && t.DocEntry == docEntry) is { } t ? (t, t.Lines.Find(l => l.LineNum == lineNum)) : (null, null);

    private static double Factor(Item item, int uomEntry) => item.Uoms.Find(u => u.UomEntry == uomEntry)?.Factor ?? 1;

    private static StockTransferItemLine Line(Store s, Transfer t, TransferLine l)
    {
        var item = s.FindItem(l.ItemCode);
        var uom = item.Uoms.Find(u => u.UomEntry == l.UomEntry);
        return new()
        {
            DocEntry = t.DocEntry, LineNum = l.LineNum, ItemCode = item.ItemCode, ItemName = item.ItemName, Quantity = l.Quantity,
            MeasureUnit = uom?.UomCode ?? item.Unit, IsBaseUnit = (uom?.Factor ?? 1) == 1, ManagementMethod = item.ManagementMethod,
            OnHand = s.OnHand(item.ItemCode, t.FromWarehouse) / (uom?.Factor ?? 1),
            HasBinLocation = s.Warehouses.Find(w => w.WhsCode == t.FromWarehouse)?.Bins.Count > 0 ? "Y" : "N",
            FromWarehouse = t.FromWarehouse, ToWarehouse = t.ToWarehouse
        };
    }

    /// <summary>Why the draft cannot be posted: a line beyond the source's stock, or a batch/serial line naming none.</summary>
    private static string Shortage(Store s, Transfer t)
    {
        foreach (var line in t.Lines)
        {
            var item = s.FindItem(line.ItemCode);
            if (item.ManagementMethod != ManagementMethodEnum.None && line.SerialBatches.Count == 0)
                return $"line {line.LineNum} ({item.ItemCode}) names no batch or serial";
            if (line.Quantity * Factor(item, line.UomEntry) > s.OnHand(item.ItemCode, t.FromWarehouse))
                return $"line {line.LineNum} ({item.ItemCode}): only {s.OnHand(item.ItemCode, t.FromWarehouse)} in {t.FromWarehouse}";
        }
        return null;
    }

    /// <summary>Moves a line's stock from the source to the target warehouse (first bin there, if it has bins).</summary>
    private static void Move(Store s, Transfer t, TransferLine line)
    {
        var item = s.FindItem(line.ItemCode);
        var bin = s.Warehouses.Find(w => w.WhsCode == t.ToWarehouse)?.Bins.FirstOrDefault()?.BinCode;
        switch (item.ManagementMethod)
        {
            case ManagementMethodEnum.Serial:
                foreach (var serial in line.SerialBatches.Select(b => s.Serials.Find(x => x.ItemCode == item.ItemCode && x.SerialNumber == b.Number)))
                    (serial.WhsCode, serial.BinCode) = (t.ToWarehouse, bin);
                break;
            case ManagementMethodEnum.Batch:
                foreach (var b in line.SerialBatches)
                {
                    var source = s.Batches.First(x => x.ItemCode == item.ItemCode && x.BatchNumber == b.Number);
                    Take(s.Batches.Where(x => x.ItemCode == item.ItemCode && x.BatchNumber == b.Number && x.WhsCode == t.FromWarehouse).ToList(), b.Quantity, x => x.Quantity, (x, q) => x.Quantity = q);
                    var target = s.Batches.Find(x => x.ItemCode == item.ItemCode && x.BatchNumber == b.Number && x.WhsCode == t.ToWarehouse && x.BinCode == bin);
                    if (target == null)
                        s.Batches.Add(target = new() { ItemCode = item.ItemCode, BatchNumber = b.Number, WhsCode = t.ToWarehouse, BinCode = bin, ExpirationDate = source.ExpirationDate, InDate = source.InDate });
                    target.Quantity += b.Quantity;
                }
                s.Batches.RemoveAll(x => x.Quantity <= 0);
                break;
            default:
                var quantity = line.Quantity * Factor(item, line.UomEntry);
                Take(s.Stock.Where(x => x.ItemCode == item.ItemCode && x.WhsCode == t.FromWarehouse).ToList(), quantity, x => x.Quantity, (x, q) => x.Quantity = q);
                s.Stock.RemoveAll(x => x.Quantity <= 0);
                var stock = s.Stock.Find(x => x.ItemCode == item.ItemCode && x.WhsCode == t.ToWarehouse && x.BinCode == bin);
                if (stock == null)
                    s.Stock.Add(stock = new() { ItemCode = item.ItemCode, WhsCode = t.ToWarehouse, BinCode = bin });
                stock.Quantity += quantity;
                break;
        }
    }

    private static void Take<T>(List<T> rows, double quantity, Func<T, double> get, Action<T, double> set)
    {
        foreach (var row in rows)
        {
            var taken = Math.Min(get(row), quantity);
            set(row, get(row) - taken);
            quantity -= taken;
        }
    }
}

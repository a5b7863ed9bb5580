// Stand-in routes of the backend: inventory counting lists (api/Inventory/*; Warehouse is in CommonRoutes). Not the real service.
using System.Net;
using PrineVia.Core;
using static Backend.BackendExtensions;

namespace Backend;

public static class InventoryRoutes
{
    public static void Map(WebApplication app)
    {
        app.Post<InventoryCountingListsQuery, InventoryCountingListsResponse>(InventoryCountingListsQuery.Route, (q, s) => new()
        {
            Values = s.CountingLists.Where(c => !c.Closed).Select(c => Header(c, new CountingListDto())).ToList()
        });

        app.Post<InventoryCountingCreateCommand, InventoryCountingCreateResponse>(InventoryCountingCreateCommand.Route, (c, s, user) =>
        {
            if (!s.Warehouses.Exists(w => w.WhsCode == c.Warehouse))
                return Fail<InventoryCountingCreateResponse>(HttpStatusCode.NotFound, $"no warehouse {c.Warehouse}");
            if (string.IsNullOrWhiteSpace(c.Comment))
                return Fail<InventoryCountingCreateResponse>(HttpStatusCode.BadRequest, "a remark is required");
            var list = new CountingList
            {
                DocEntry = s.CountingLists.Select(x => x.DocEntry).DefaultIfEmpty(0).Max() + 1,
                DocNum = s.CountingLists.Select(x => x.DocNum).DefaultIfEmpty(5000).Max() + 1,
                CountDate = DateTime.Now, Warehouse = c.Warehouse, IsAdHoc = true, Remarks = c.Comment,
                Taker = user.Name
            };
            s.CountingLists.Add(list);
            return new() { DocEntry = list.DocEntry, DocNum = list.DocNum };
        });

        app.Post<InventoryCountingListDetailQuery, InventoryCountingListDetailResponse>(InventoryCountingListDetailQuery.Route, (q, s) =>
            List(s, q.DocEntry) is { } c
                ? new()
                {
                    Value = Header(c, new CountingListDetailDto
                    {
                        Status = c.Closed ? "C" : "O", Reference = c.Reference, Taker1 = new() { Name = c.Taker }, Warehouse = c.Warehouse,
                        WarehouseName = s.Warehouses.Find(w => w.WhsCode == c.Warehouse)?.WhsName
                    })
                }
                : Fail<InventoryCountingListDetailResponse>(HttpStatusCode.NotFound, $"no counting list {q.DocEntry}"));

        app.Post<InventoryCountingLinesQuery, InventoryCountingLinesResponse>(InventoryCountingLinesQuery.Route, (q, s) => new()
        {
            Values = List(s, q.DocEntry) is { } c
                ? c.Lines.Where(l => l.Counted == (q.Mode == 1)).Select(l => Line(s, c, l)).OrderBy(l => l.BinCode).ThenBy(l => l.LineNum).ToList()
                : new()
        });

        app.Post<InventoryCountingLineQuery, InventoryCountingLineResponse>(InventoryCountingLineQuery.Route, (q, s) =>
        {
            var c = List(s, q.DocEntry);
            var l = c?.Lines.Find(x => x.LineNum == q.LineNum);
            return l == null
                ? Fail<InventoryCountingLineResponse>(HttpStatusCode.NotFound, $"no line {q.LineNum} in counting list {q.DocEntry}")
                : new() { Value = Line(s, c, l) };
        });

        app.Post<InventoryCountingBatchLinesQuery, InventoryCountingBatchLinesResponse>(InventoryCountingBatchLinesQuery.Route, (q, s) => new()
        {
            Values = Find(s, q.DocEntry, q.LineNum) is { } l
                ? l.Batches.Select(b => new CountingBatchLineDto
                {
                    BatchNumber = b.BatchNumber, Quantity = b.Quantity,
                    ExpirationDateFormated = s.Batches.Find(x => x.ItemCode == l.ItemCode && x.BatchNumber == b.BatchNumber)?.ExpirationDate?.ToString("dd.MM.yyyy")
                }).ToList()
                : new()
        });

        app.Post<InventoryCountingSerialLinesQuery, InventoryCountingSerialLinesResponse>(InventoryCountingSerialLinesQuery.Route, (q, s) => new()
        {
            Values = Find(s, q.DocEntry, q.LineNum) is { } l
                ? l.Serials.Select(n => new CountingSerialLineDto
                {
                    SerialNumber = n, CreateDateFormated = s.Serials.Find(x => x.ItemCode == l.ItemCode && x.SerialNumber == n)?.InDate?.ToString("dd.MM.yyyy")
                }).ToList()
                : new()
        });

        app.Post<InventoryCountingAddCommand, InventoryCountingAddResponse>(InventoryCountingAddCommand.Route, (c, s) =>
        {
            var l = List(s, c.DocEntry)?.Lines.Find(x => x.ItemCode == c.ItemCode && (c.BinLocation == -1 || x.BinAbs == c.BinLocation));
            if (l == null)
                return Fail<InventoryCountingAddResponse>(HttpStatusCode.NotFound, $"{c.ItemCode} is not on counting list {c.DocEntry}");
            var method = s.FindItem(l.ItemCode)?.ManagementMethod;
            if (method == ManagementMethodEnum.Batch && !string.IsNullOrEmpty(c.SerialBatchNum))
            {
                var b = l.Batches.Find(x => x.BatchNumber == c.SerialBatchNum);
                if (b == null)
                    l.Batches.Add(b = new() { BatchNumber = c.SerialBatchNum });
                b.Quantity += c.Quantity;
                if (b.Quantity <= 0)
                    l.Batches.Remove(b);
                l.Qty = l.Batches.Sum(x => x.Quantity);
            }
            else if (method == ManagementMethodEnum.Serial && !string.IsNullOrEmpty(c.SerialBatchNum))
            {
                if (c.Quantity < 0)
                    l.Serials.Remove(c.SerialBatchNum);
                else if (l.Serials.Contains(c.SerialBatchNum))
                    return Fail<InventoryCountingAddResponse>(HttpStatusCode.Conflict, $"serial {c.SerialBatchNum} is counted already");
                else
                    l.Serials.Add(c.SerialBatchNum);
                l.Qty = l.Serials.Count;
            }
            else if (method is ManagementMethodEnum.Batch or ManagementMethodEnum.Serial)
                return Fail<InventoryCountingAddResponse>(HttpStatusCode.BadRequest, $"{c.ItemCode} is counted by batch or serial number");
            else if (c.Quantity < 0)
                return Fail<InventoryCountingAddResponse>(HttpStatusCode.BadRequest, "the quantity must not be below 0");
            else
                l.Qty = c.CountMode == CountMode.Update ? c.Quantity : l.Qty + c.Quantity;
            l.Counted = true;
            return new();
        });

        app.Post<InventoryCountingAddLineCommand, InventoryCountingAddLineResponse>(InventoryCountingAddLineCommand.Route, (c, s) =>
        {
            var list = List(s, c.DocEntry);
            if (list == null)
                return Fail<InventoryCountingAddLineResponse>(HttpStatusCode.NotFound, $"no counting list {c.DocEntry}");
            var item = s.FindItem(c.ItemCode ?? "");
            if (item == null)
                return Fail<InventoryCountingAddLineResponse>(HttpStatusCode.NotFound, $"no item {c.ItemCode}");
            var l = list.Lines.Find(x => x.ItemCode == item.ItemCode && x.BinAbs == c.BinLocation);
            if (l == null)
                list.Lines.Add(l = new() { LineNum = NextLine(list), ItemCode = item.ItemCode, BinAbs = c.BinLocation });
            if (c.Quantity > 0)
                (l.Qty, l.Counted) = (c.Quantity, true);
            return new() { Values = list.Lines.Select(x => Line(s, list, x)).ToList() };
        });

        app.Post<InventoryCheckIfItemAlreadyInCountingListQuery, InventoryCheckIfItemAlreadyInCountingListResponse>(InventoryCheckIfItemAlreadyInCountingListQuery.Route, (q, s) =>
            s.CountingLists.Find(c => !c.Closed && c.Warehouse == q.WareHouse && c.Lines.Exists(l => l.ItemCode == q.ItemCode)) is { } c
                ? new() { Value = new() { DocEntry = c.DocEntry.ToString(), DocNum = c.DocNum.ToString() } }
                : new());

        app.Post<InventoryMoveCountingListItemCommand, InventoryMoveCountingListItemResponse>(InventoryMoveCountingListItemCommand.Route, (c, s) =>
        {
            var (from, to) = (List(s, c.SourceDocEntry), List(s, c.TargetDocEntry));
            if (from == null || to == null)
                return Fail<InventoryMoveCountingListItemResponse>(HttpStatusCode.NotFound, $"no counting list {(from == null ? c.SourceDocEntry : c.TargetDocEntry)}");
            var lines = from.Lines.Where(l => l.ItemCode == c.ItemCode).ToList();
            if (lines.Count == 0)
                return Fail<InventoryMoveCountingListItemResponse>(HttpStatusCode.NotFound, $"{c.ItemCode} is not on counting list {from.DocNum}");
            foreach (var l in lines)
            {
                from.Lines.Remove(l);
                l.LineNum = NextLine(to);
                to.Lines.Add(l);
            }
            return new();
        });
    }

    private static CountingList List(Store s, int docEntry) => s.CountingLists.Find(c => c.DocEntry == docEntry);

    private static CountingLine Find(Store s, int docEntry, int lineNum) => List(s, docEntry)?.Lines.Find(l => l.LineNum == lineNum);

    private static int NextLine(CountingList c) => c.Lines.Select(l => l.LineNum).DefaultIfEmpty(-1).Max() + 1;

    private static T Header<T>(CountingList c, T dto) where T : CountingListDto
    {
        (dto.Id, dto.DocNum, dto.CountDate, dto.CountTime, dto.IsAdHoc, dto.Remarks) =
            (c.DocEntry, c.DocNum, c.CountDate.Date, c.CountDate.TimeOfDay, c.IsAdHoc ? "Y" : "N", c.Remarks);
        return dto;
    }

    /// <summary>A line as the app shows it; a warehouse without bins sends no BinCode (the app groups lines by it).</summary>
    private static CountingLineDto Line(Store s, CountingList c, CountingLine l)
    {
        var item = s.FindItem(l.ItemCode);
        var wh = s.Warehouses.Find(w => w.WhsCode == c.Warehouse);
        return new()
        {
            LineNum = l.LineNum, BinAbs = l.BinAbs, BinCode = wh?.Bins.Find(b => b.AbsEntry == l.BinAbs)?.BinCode, Qty = l.Qty,
            Counted = l.Counted ? "Y" : "N", Treated = l.Counted ? "Y" : "N", ItemCode = l.ItemCode, ItemDesc = item?.ItemName,
            ItmsGrpNam = item?.ItmsGrpNam, Unit = item?.Unit, CountingUnit = item?.Unit, ConversionFactor = 1, IsBaseUnit = true,
            Warehouse = c.Warehouse, WarehouseName = wh?.WhsName, ManagementMethod = item?.ManagementMethod ?? ManagementMethodEnum.None,
            BarCodes = item?.Barcodes.Select(b => new BarCodeDto { BcdCode = b.BcdCode }).ToList() ?? new(), GS1Relevance = "N"
        };
    }
}

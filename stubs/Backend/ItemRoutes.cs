// Stand-in routes of the backend: the shared item routes (api/Item/*): search, master data, batches, serials, units, barcodes, labels. Not the real service.
using System.Net;
using PrineVia.Core;

namespace Backend;

public static class ItemRoutes
{
    public static void Map(WebApplication app)
    {
        app.Post<ItemSearchScanQuery, ItemSearchScanResponse>(ItemSearchScanQuery.Route, (q, s) =>
            ScanItem(s, q.ScanInput) is { } code ? new() { Value = code }
            : q.SuppressNotFound ? new() : new() { ResponseStatus = HttpStatusCode.NotFound, ResponseMessage = $"nothing known as {q.ScanInput}" });

        app.Post<ItemSearchQuery, ItemSearchResponse>(ItemSearchQuery.Route, (q, s) =>
        {
            var whs = q.SubQueryField == "warehouse" && !string.IsNullOrEmpty(q.SubQ) ? q.SubQ : null;
            var found = Search(s, q.QueryField, q.Q ?? "")
                .Where(f => whs == null || s.OnHand(f.Item.ItemCode, whs) > 0)
                .OrderBy(f => GroupCode(s, f.Item.ItmsGrpNam)).ThenBy(f => f.Item.ItemCode)
                .Skip(q.Skip).Take(q.Take > 0 ? q.Take : 20)
                .Select(f => ListItem(s, f.Item, whs, f.SerialBatch)).ToList();
            return found.Count == 0 && !q.SuppressNotFound
                ? new() { Items = found, ResponseStatus = HttpStatusCode.NotFound, ResponseMessage = $"no item matches {q.Q}" }
                : new() { Items = found };
        });

        app.Post<ItemQuery, ItemResponse>(ItemQuery.Route, (q, s) =>
            s.FindItem(q.ItemCode ?? "") is { } item ? new() { Item = Detail(s, item, Whs(q.Warehouse), q.OnlyAvailableSerialBatch) }
            : new() { ResponseStatus = HttpStatusCode.NotFound, ResponseMessage = $"no item {q.ItemCode}" });

        app.Post<ItemByBatchQuery, ItemBatchResponse>(ItemByBatchQuery.Route, (q, s) =>
            ((q.CheckDraft ? GoodsReceiptRoutes.DraftBatch(s, q.ItemCode, q.BatchNumber) : null) ?? Batches(s, q.ItemCode, Whs(q.Warehouse)).FirstOrDefault(b => b.BatchNumber == q.BatchNumber)) is { } batch ? new() { Value = batch }
            : NotFound<ItemBatchResponse>(q.SuppressNotFound, $"no batch {q.BatchNumber}", r => r.Value = new() { ItemCode = q.ItemCode, BatchNumber = "" }));

        app.Post<ItemBySerialQuery, ItemSerialResponse>(ItemBySerialQuery.Route, (q, s) =>
            ((q.CheckDraft ? GoodsReceiptRoutes.DraftSerial(s, q.ItemCode, q.SerialNumber) : null) ?? Serials(s, q.ItemCode, Whs(q.Warehouse)).FirstOrDefault(x => x.SerialNumber == q.SerialNumber)) is { } serial ? new() { Value = serial }
            : NotFound<ItemSerialResponse>(q.SuppressNotFound, $"no serial {q.SerialNumber}", r => r.Value = new() { ItemCode = q.ItemCode, SerialNumber = "" }));

        app.Post<ItemBatchQuery, ItemBatchNumbersResponse>(ItemBatchQuery.Route, (q, s) => new()
        {
            BatchNumbers = Batches(s, q.ItemCode, Whs(q.Warehouse))
                .Where(b => Matches(b.BatchNumber, q.SearchString) && (!q.OnlyAvailableSerialBatch || b.AvailableQuantity > 0)).ToList()
        });

        app.Post<ItemSerialNumbersQuery, ItemSerialNumbersResponse>(ItemSerialNumbersQuery.Route, (q, s) => new()
        {
            SerialNumbers = Serials(s, q.ItemCode, Whs(q.Warehouse)).Where(x => Matches(x.SerialNumber, q.SearchString)).ToList()
        });

        app.Post<ItemMeasureUnitsQuery, ItemMeasureUnitsResponse>(ItemMeasureUnitsQuery.Route, (q, s) =>
            s.FindItem(q.ItemCode ?? "") is { } item
                ? new() { Values = item.Uoms.Select(u => new ItemMeasureUnitDto { UomEntry = u.UomEntry, UomCode = u.UomCode, UomName = u.UomName }).ToList() }
                : new() { ResponseStatus = HttpStatusCode.NotFound, ResponseMessage = $"no item {q.ItemCode}" });

        app.Post<ItemUpdateBarcodeCommand, ItemUpdateBarcodeResponse>(ItemUpdateBarcodeCommand.Route, (c, s) =>
        {
            var item = s.Items.Find(i => string.Equals(i.ItemCode, c.ItemCode, StringComparison.OrdinalIgnoreCase));
            if (item == null)
                return new() { ResponseStatus = HttpStatusCode.NotFound, ResponseMessage = $"no item {c.ItemCode}" };
            if (string.IsNullOrWhiteSpace(c.Barcode))
                return new() { ResponseStatus = HttpStatusCode.BadRequest, ResponseMessage = "no barcode" };
            if (s.FindItem(c.Barcode) is { } owner)
                return new() { ResponseStatus = HttpStatusCode.Conflict, ResponseMessage = $"{c.Barcode} already belongs to {owner.ItemCode}" };
            var uom = c.MeasureUnit == -1 ? item.Uoms.Find(u => u.UomCode == item.Unit) : item.Uoms.Find(u => u.UomEntry == c.MeasureUnit);
            if (uom == null)
                return new() { ResponseStatus = HttpStatusCode.BadRequest, ResponseMessage = $"{item.ItemCode} has no unit {c.MeasureUnit}" };
            item.Barcodes.Add(new() { BcdCode = c.Barcode, UomEntry = uom.UomEntry });
            return new() { ItemCode = item.ItemCode };
        });

        app.Post<PrintItemLabelQuery, ResponseBase>(PrintItemLabelQuery.Route, (q, s) =>
        {
            if (s.FindItem(q.ItemCode ?? "") is not { } item)
                return new() { ResponseStatus = HttpStatusCode.NotFound, ResponseMessage = $"no item {q.ItemCode}" };
            if (q.Amount <= 0)
                return new() { ResponseStatus = HttpStatusCode.BadRequest, ResponseMessage = "the amount must be above 0" };
            s.LabelPrints.Add(new() { ItemCode = item.ItemCode, Amount = q.Amount, UserCode = q.UserCode });
            return new();
        });
    }

    private static string Whs(string warehouse) => string.IsNullOrEmpty(warehouse) ? null : warehouse;

    private static bool Matches(string value, string search) =>
        string.IsNullOrEmpty(search) || value.Contains(search, StringComparison.OrdinalIgnoreCase);

    private static T NotFound<T>(bool suppress, string message, Action<T> fill) where T : ResponseBase, new()
    {
        var r = new T();
        fill(r);
        if (!suppress)
            (r.ResponseStatus, r.ResponseMessage) = (HttpStatusCode.NotFound, message);
        return r;
    }

    /// <summary>The item a scan names: an item code or barcode, else a batch or serial number.</summary>
    private static string ScanItem(Store s, string scan) =>
        string.IsNullOrEmpty(scan) ? null
        : s.FindItem(scan)?.ItemCode ?? s.Batches.Find(b => b.BatchNumber == scan)?.ItemCode ?? s.Serials.Find(x => x.SerialNumber == scan)?.ItemCode;

    /// <summary>fulltext: every word in the code, name, group or a barcode; scanner and barcode: the exact code or barcode, a scanner also a batch or serial number.</summary>
    private static IEnumerable<(Item Item, bool SerialBatch)> Search(Store s, string field, string q)
    {
        if (field is "scanner" or "barcode")
        {
            if (s.FindItem(q) is { } item)
                return [(item, false)];
            var code = field == "scanner" && !string.IsNullOrEmpty(q) ? ScanItem(s, q) : null;
            return code == null ? [] : [(s.FindItem(code), true)];
        }
        var words = q.Split(' ', StringSplitOptions.RemoveEmptyEntries);
        return s.Items.Where(i => words.All(w => new[] { i.ItemCode, i.ItemName, i.ItmsGrpNam }.Concat(i.Barcodes.Select(b => b.BcdCode))
            .Any(t => t?.Contains(w, StringComparison.OrdinalIgnoreCase) == true))).Select(i => (i, false));
    }

    /// <summary>Item groups numbered 100, 101, ... in the order of their names.</summary>
    private static string GroupCode(Store s, string group) =>
        group == null ? "" : (100 + s.Items.Select(i => i.ItmsGrpNam).Where(g => g != null).Distinct().Order().ToList().IndexOf(group)).ToString();

    private static string Barcode(Item item) =>
        item.Barcodes.Find(b => item.Uoms.Find(u => u.UomEntry == b.UomEntry)?.UomCode == item.Unit)?.BcdCode ?? item.Barcodes.FirstOrDefault()?.BcdCode;

    private static ItemListDto ListItem(Store s, Item item, string whs, bool serialBatch) => new()
    {
        ItemCode = item.ItemCode, ItemName = item.ItemName, Barcode = Barcode(item), ItmsGrpCod = GroupCode(s, item.ItmsGrpNam), ItmsGrpNam = item.ItmsGrpNam,
        InventoryItem = "Y", OnHand = s.OnHand(item.ItemCode, whs), Unit = item.Unit, ManagementMethod = item.ManagementMethod,
        OpenSerialBatchDetail = serialBatch && item.ManagementMethod != ManagementMethodEnum.None
    };

    private static List<ItemBatchNumberDetail> Batches(Store s, string itemCode, string whs) =>
        s.Batches.Where(b => (string.IsNullOrEmpty(itemCode) || string.Equals(b.ItemCode, itemCode, StringComparison.OrdinalIgnoreCase)) && (whs == null || b.WhsCode == whs))
            .GroupBy(b => (b.ItemCode, b.BatchNumber, b.WhsCode)).Select(g => new ItemBatchNumberDetail
            {
                ItemCode = g.Key.ItemCode, ItemName = s.FindItem(g.Key.ItemCode)?.ItemName, BatchNumber = g.Key.BatchNumber, Warehouse = g.Key.WhsCode,
                Quantity = g.Sum(b => b.Quantity), AvailableQuantity = g.Sum(b => b.Quantity), ExpirationDate = g.First().ExpirationDate, InDate = g.First().InDate,
                Status = BatchStatusEnum.Freigegeben
            }).ToList();

    private static List<ItemSerialNumberDetail> Serials(Store s, string itemCode, string whs) =>
        s.Serials.Where(x => (string.IsNullOrEmpty(itemCode) || string.Equals(x.ItemCode, itemCode, StringComparison.OrdinalIgnoreCase)) && (whs == null || x.WhsCode == whs))
            .Select(x => new ItemSerialNumberDetail
            {
                ItemCode = x.ItemCode, ItemName = s.FindItem(x.ItemCode)?.ItemName, SerialNumber = x.SerialNumber, Warehouse = x.WhsCode, InDate = x.InDate,
                Status = SerialStatusEnum.Verfügbar
            }).ToList();

    private static ItemDetailDto Detail(Store s, Item item, string whs, bool onlyAvailable)
    {
        var promises = Promises(s, item.ItemCode).ToList();
        var defaultWhs = whs ?? s.Warehouses.Find(w => w.IsDefault)?.WhsCode;
        var defaultBin = s.Warehouses.Find(w => w.WhsCode == defaultWhs)?.Bins.Find(b => s.OnHand(item.ItemCode, defaultWhs, b.BinCode) > 0);
        var onHand = s.OnHand(item.ItemCode, whs);
        var committed = promises.Where(p => p.AvailableToPromiseType == AvailableToPromiseTypeEnum.Outbound).Sum(p => p.Quantity);
        var ordered = promises.Where(p => p.AvailableToPromiseType == AvailableToPromiseTypeEnum.Inbound).Sum(p => p.Quantity);
        return new()
        {
            ItemCode = item.ItemCode, ItemName = item.ItemName, Barcode = Barcode(item), ItmsGrpCod = GroupCode(s, item.ItmsGrpNam), ItmsGrpNam = item.ItmsGrpNam,
            InventoryItem = "Y", InvntItem = "Y", SellItem = "Y", PrchseItem = "Y", Unit = item.Unit, CountingUnit = item.Unit, ManagementMethod = item.ManagementMethod,
            OnHand = onHand, IsCommited = committed, OnOrder = ordered, IsAvailable = onHand - committed + ordered,
            HasBinLocation = s.Warehouses.Find(w => w.WhsCode == defaultWhs)?.Bins.Count > 0 ? "Y" : "N",
            DefaultBinAbs = defaultBin?.AbsEntry ?? -1, DefaultBinCode = defaultBin?.BinCode,
            Transactions = s.Transactions.Where(t => t.ItemCode == item.ItemCode).OrderByDescending(t => t.DocDate).Cast<ItemTransactionDto>().ToList(),
            BatchNumbers = Batches(s, item.ItemCode, whs).Where(b => !onlyAvailable || b.AvailableQuantity > 0).ToList(),
            SerialNumbers = Serials(s, item.ItemCode, whs),
            AvailableToPromises = promises.OrderBy(p => p.DocDueDate).ToList()
        };
    }

    /// <summary>Open incoming (purchase order lines) and outgoing (picking document lines, returns aside) quantities of an item.</summary>
    private static IEnumerable<ItemAtrDto> Promises(Store s, string itemCode) =>
        s.PurchaseDocuments.Where(d => !d.Closed).SelectMany(d => d.Lines.Where(l => !l.Closed && l.ItemCode == itemCode).Select(l => new ItemAtrDto
        {
            AvailableToPromiseType = AvailableToPromiseTypeEnum.Inbound, DocDueDate = d.DocDueDate, CardCode = d.CardCode, CardName = d.CardName,
            Quantity = Math.Max(0, l.Quantity - l.Delivered)
        })).Concat(s.Picklists.Where(d => !d.Closed).SelectMany(d => d.Lines.Where(l => l.Quantity > 0 && l.ItemCode == itemCode).Select(l => new ItemAtrDto
        {
            AvailableToPromiseType = AvailableToPromiseTypeEnum.Outbound, DocDueDate = d.DocDueDate, CardCode = d.CardCode, CardName = d.CardName,
            Quantity = l.Quantity
        })));
}

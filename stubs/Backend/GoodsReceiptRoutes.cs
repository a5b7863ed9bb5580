// Stand-in routes of the backend: goods receipts against purchase documents (api/GoodsReceipt/*). Not the real service.
using System.Net;
using PrineVia.Core;
using Line = Backend.PurchaseDocument.PurchaseLine;
using static Backend.BackendExtensions;

namespace Backend;

public static class GoodsReceiptRoutes
{
    public static void Map(WebApplication app)
    {
        app.Post<GoodsReceiptListQuery, GoodsReceiptListResponse>(GoodsReceiptListQuery.Route, (q, s) => new()
        {
            Values = s.PurchaseDocuments.Where(d => !d.Closed && Matches(s, d, q.SearchString?.Trim() ?? ""))
                .OrderBy(d => d.DocNum).Skip(q.Skip).Take(q.Take > 0 ? q.Take : 25).Select(d => Header(d, new GoodsReceiptDto())).ToList()
        });

        app.Post<GoodsReceiptDetailQuery, GoodsReceiptListDetailResponse>(GoodsReceiptDetailQuery.Route, (q, s) =>
            Doc(s, q.DocEntry) is { } d
                ? new() { Value = Header(d, new GoodsReceiptsDetailDto { ShipToAdress = d.Address, Comments = d.Comments }) }
                : Fail<GoodsReceiptListDetailResponse>(HttpStatusCode.NotFound, $"no open purchase document {q.DocEntry}"));

        app.Post<GoodsReceiptLinesQuery, GoodsReceiptLinesResponse>(GoodsReceiptLinesQuery.Route, (q, s) => new()
        {
            Values = Doc(s, q.DocEntry) is { } d
                ? d.Lines.Where(l => !l.Closed && (q.CurrentMode != GoodsReceiptsMode.doNotComplete || l.Counted < Open(l)))
                    .Select(l => Row(s, d, l)).OrderBy(l => l.Warehouse).ThenBy(l => l.PosNumber).ToList()
                : new()
        });

        app.Post<GoodsReceiptItemDetailQuery, GoodsReceiptItemDetailResponse>(GoodsReceiptItemDetailQuery.Route, (q, s) =>
        {
            if (Find(s, q.DocEntry, q.PosNumber) is not ({ } d, { } l) || !string.Equals(l.ItemCode, q.ItemCode, StringComparison.OrdinalIgnoreCase))
                return Fail<GoodsReceiptItemDetailResponse>(HttpStatusCode.NotFound, $"no open line {q.PosNumber} with {q.ItemCode} in {q.DocEntry}");
            var item = s.FindItem(l.ItemCode);
            var uom = Uom(item, q.MeasureUnitCode);
            var whs = l.ReceiveWhs ?? l.Warehouse;
            return new()
            {
                Value = new()
                {
                    ObjType = d.ObjType, DocEntry = d.DocEntry, DocNum = d.DocNum, PosNumber = l.LineNum,
                    Quantity = Open(l) / uom.Factor, OrderedQty = Open(l) / uom.Factor, DeliveredQty = l.Delivered / uom.Factor,
                    CountedQty = l.Counted == 0 ? null : l.Counted / uom.Factor,
                    Warehouse = whs, WarehouseName = s.Warehouses.Find(w => w.WhsCode == whs)?.WhsName,
                    MeasureUnit = uom.UomName, MeasureUnitCode = uom.UomCode, IsBaseUnit = uom.Factor == 1,
                    ItemCode = item.ItemCode, ItemName = item.ItemName, ItmsGrpNam = item.ItmsGrpNam, Unit = item.Unit, CountingUnit = item.Unit,
                    InventoryItem = "Y", InvntItem = "Y", PrchseItem = "Y", ManagementMethod = item.ManagementMethod, OnHand = s.OnHand(item.ItemCode, whs),
                    HasBinLocation = s.Warehouses.Find(w => w.WhsCode == whs)?.Bins.Count > 0 ? "Y" : "N", GS1Relevance = "Y",
                    Transactions = new(), BatchNumbers = new(), SerialNumbers = new()
                }
            };
        });

        app.Post<GoodsReceiptBatchLinesQuery, GoodsReceiptBatchLinesResponse>(GoodsReceiptBatchLinesQuery.Route, (q, s) => new()
        {
            Values = Find(s, q.DocEntry, q.PosNumber).Line?.Batches.Select(b => new GoodsReceiptBatchLineDto
            {
                BatchNumber = b.BatchNumber, LineNum = b.LineNum, Quantity = b.Quantity, ExpirationDateFormated = $"{b.ExpirationDate:dd.MM.yyyy}"
            }).ToList() ?? new()
        });

        app.Post<GoodsReceiptSerialLinesQuery, GoodsReceiptSerialLinesResponse>(GoodsReceiptSerialLinesQuery.Route, (q, s) => new()
        {
            Values = Find(s, q.DocEntry, q.PosNumber).Line?.Serials.Select(x => new GoodsReceiptSerialLineDto
            {
                SerialNumber = x.SerialNumber, LineNum = x.LineNum, CreateDateFormated = $"{x.InDate:dd.MM.yyyy}"
            }).ToList() ?? new()
        });

        app.Post<GoodsReceiptLineCountCommand, GoodsReceiptLineCountResponse>(GoodsReceiptLineCountCommand.Route, (c, s) =>
        {
            if (Find(s, c.DocEntry, c.PosNumber) is not (_, { } l) || !string.Equals(l.ItemCode, c.ItemCode, StringComparison.OrdinalIgnoreCase))
                return Fail<GoodsReceiptLineCountResponse>(HttpStatusCode.NotFound, $"no open line {c.PosNumber} with {c.ItemCode} in {c.DocEntry}");
            if (!string.IsNullOrEmpty(c.Warehouse) && !s.Warehouses.Exists(w => w.WhsCode == c.Warehouse && !w.Inactive))
                return Fail<GoodsReceiptLineCountResponse>(HttpStatusCode.BadRequest, $"no active warehouse {c.Warehouse}");
            var item = s.FindItem(l.ItemCode);
            var quantity = c.Quantity * Uom(item, c.MeasureUnitCode).Factor;
            if (quantity < 0 || (quantity == 0 && item.ManagementMethod != ManagementMethodEnum.None))
                return Fail<GoodsReceiptLineCountResponse>(HttpStatusCode.BadRequest, "the quantity must be above 0");
            if (item.ManagementMethod == ManagementMethodEnum.Batch)
            {
                if (string.IsNullOrWhiteSpace(c.SerialBatchNum))
                    return Fail<GoodsReceiptLineCountResponse>(HttpStatusCode.BadRequest, "no batch number");
                if (l.Batches.Find(b => b.BatchNumber == c.SerialBatchNum) is { } booked)
                    booked.Quantity += quantity;
                else
                    l.Batches.Add(Copy(c.BatchNumberDetail, new PurchaseDocument.ReceivedBatch
                    {
                        LineNum = l.Batches.Select(b => b.LineNum + 1).DefaultIfEmpty(0).Max(), BatchNumber = c.SerialBatchNum, Quantity = quantity
                    }));
                l.Counted = l.Batches.Sum(b => b.Quantity);
            }
            else if (item.ManagementMethod == ManagementMethodEnum.Serial)
            {
                if (string.IsNullOrWhiteSpace(c.SerialBatchNum))
                    return Fail<GoodsReceiptLineCountResponse>(HttpStatusCode.BadRequest, "no serial number");
                if (Known(s, item.ItemCode, c.SerialBatchNum))
                    return Fail<GoodsReceiptLineCountResponse>(HttpStatusCode.Conflict, $"serial {c.SerialBatchNum} of {item.ItemCode} exists already");
                var d = c.SerialNumberDetail ?? new();
                l.Serials.Add(new()
                {
                    LineNum = l.Serials.Select(x => x.LineNum + 1).DefaultIfEmpty(0).Max(), ItemCode = item.ItemCode, SerialNumber = c.SerialBatchNum,
                    ManufacturerSerialNumber = d.ManufacturerSerialNumber, ManufacturDate = d.ManufacturDate, InDate = d.InDate ?? DateTime.Today,
                    ExpirationDate = d.ExpirationDate, GuaranteeStart = d.GuaranteeStart, GuaranteeEnd = d.GuaranteeEnd, LotNumber = d.LotNumber, Notes = d.Notes
                });
                l.Counted = l.Serials.Count;
            }
            else
                l.Counted = c.CountMode == CountMode.Update ? quantity : l.Counted + quantity;
            if (!string.IsNullOrEmpty(c.Warehouse))
                l.ReceiveWhs = c.Warehouse;
            return new();
        });

        app.Post<GoodsReceiptLineCountAllCommand, GoodsReceiptLineCountAllResponse>(GoodsReceiptLineCountAllCommand.Route, (c, s) =>
        {
            if (Doc(s, c.DocEntry) is not { } d)
                return Fail<GoodsReceiptLineCountAllResponse>(HttpStatusCode.NotFound, $"no open purchase document {c.DocEntry}");
            // Batch and serial lines need their numbers: only plain lines can be filled.
            foreach (var l in d.Lines.Where(l => !l.Closed && s.FindItem(l.ItemCode).ManagementMethod == ManagementMethodEnum.None))
                l.Counted = Math.Max(l.Counted, Open(l));
            return new();
        });

        app.Post<GoodsReceiptResetCommand, GoodsReceiptResetResponse>(GoodsReceiptResetCommand.Route, (c, s) =>
        {
            if (Doc(s, c.DocEntry) is not { } d)
                return Fail<GoodsReceiptResetResponse>(HttpStatusCode.NotFound, $"no open purchase document {c.DocEntry}");
            d.Lines.ForEach(Clear);
            return new();
        });

        app.Post<GoodsReceiptLineRemoveSerialBatchCommand, GoodsReceiptLineRemoveSerialBatchResponse>(GoodsReceiptLineRemoveSerialBatchCommand.Route, (c, s) =>
        {
            if (Find(s, c.DocEntry, c.PosNumber) is not (_, { } l))
                return Fail<GoodsReceiptLineRemoveSerialBatchResponse>(HttpStatusCode.NotFound, $"no open line {c.PosNumber} in {c.DocEntry}");
            if (l.Batches.RemoveAll(b => b.BatchNumber == c.SerialBatchNum) + l.Serials.RemoveAll(x => x.SerialNumber == c.SerialBatchNum) == 0)
                return Fail<GoodsReceiptLineRemoveSerialBatchResponse>(HttpStatusCode.NotFound, $"{c.SerialBatchNum} is not on line {c.PosNumber}");
            l.Counted = l.Batches.Sum(b => b.Quantity) + l.Serials.Count;
            return new();
        });

        app.Post<GoodsReceiptSerialBatchEditCommand, GoodsReceiptSerialBatchEditResponse>(GoodsReceiptSerialBatchEditCommand.Route, (c, s) =>
        {
            if (Find(s, c.DocEntry, c.PosNumber) is not (_, { } l))
                return Fail<GoodsReceiptSerialBatchEditResponse>(HttpStatusCode.NotFound, $"no open line {c.PosNumber} in {c.DocEntry}");
            if (string.IsNullOrWhiteSpace(c.SerialBatchNum))
                return Fail<GoodsReceiptSerialBatchEditResponse>(HttpStatusCode.BadRequest, "no batch or serial number");
            if (l.Batches.Find(b => b.LineNum == c.SerialBatchLineNum) is { } batch)
            {
                if (c.BatchNumberDetail?.Quantity <= 0)
                    return Fail<GoodsReceiptSerialBatchEditResponse>(HttpStatusCode.BadRequest, "the quantity must be above 0");
                Copy(c.BatchNumberDetail, batch);
                batch.BatchNumber = c.SerialBatchNum;
                batch.Quantity = c.BatchNumberDetail?.Quantity ?? batch.Quantity;
            }
            else if (l.Serials.Find(x => x.LineNum == c.SerialBatchLineNum) is { } serial)
            {
                if (serial.SerialNumber != c.SerialBatchNum && Known(s, l.ItemCode, c.SerialBatchNum))
                    return Fail<GoodsReceiptSerialBatchEditResponse>(HttpStatusCode.Conflict, $"serial {c.SerialBatchNum} of {l.ItemCode} exists already");
                var d = c.SerialNumberDetail ?? new();
                (serial.SerialNumber, serial.ManufacturerSerialNumber, serial.ManufacturDate, serial.ExpirationDate, serial.LotNumber, serial.Notes) =
                    (c.SerialBatchNum, d.ManufacturerSerialNumber, d.ManufacturDate, d.ExpirationDate, d.LotNumber, d.Notes);
                (serial.GuaranteeStart, serial.GuaranteeEnd, serial.InDate) = (d.GuaranteeStart, d.GuaranteeEnd, d.InDate ?? serial.InDate);
            }
            else
                return Fail<GoodsReceiptSerialBatchEditResponse>(HttpStatusCode.NotFound, $"no batch or serial {c.SerialBatchLineNum} on line {c.PosNumber}");
            l.Counted = l.Batches.Sum(b => b.Quantity) + l.Serials.Count;
            return new();
        });

        app.Post<GoodsReceiptCreateCommand, GoodsReceiptCreateResponse>(GoodsReceiptCreateCommand.Route, (c, s) =>
        {
            if (Doc(s, c.DocEntry) is not { } d)
                return Fail<GoodsReceiptCreateResponse>(HttpStatusCode.NotFound, $"no open purchase document {c.DocEntry}");
            var counted = d.Lines.Where(l => !l.Closed && l.Counted > 0).ToList();
            if (counted.Count == 0)
                return Fail<GoodsReceiptCreateResponse>(HttpStatusCode.BadRequest, $"nothing counted on {d.DocNum}");
            var receipt = new PurchaseDocument.PurchaseReceipt
            {
                DocNum = s.PurchaseDocuments.SelectMany(x => x.Receipts).Select(r => r.DocNum).DefaultIfEmpty(8000).Max() + 1, DocDate = DateTime.Today, UserCode = c.UserCode
            };
            foreach (var l in counted)
            {
                var whs = l.ReceiveWhs ?? l.Warehouse;
                var bin = s.Warehouses.Find(w => w.WhsCode == whs)?.Bins.FirstOrDefault()?.BinCode;
                foreach (var b in l.Batches)
                    s.Batches.Add(new() { ItemCode = l.ItemCode, BatchNumber = b.BatchNumber, WhsCode = whs, BinCode = bin, Quantity = b.Quantity, ExpirationDate = b.ExpirationDate, InDate = b.InDate ?? DateTime.Today });
                foreach (var x in l.Serials)
                    s.Serials.Add(new() { ItemCode = l.ItemCode, SerialNumber = x.SerialNumber, WhsCode = whs, BinCode = bin, InDate = x.InDate });
                if (l.Batches.Count + l.Serials.Count == 0)
                {
                    var stock = s.Stock.Find(x => x.ItemCode == l.ItemCode && x.WhsCode == whs && x.BinCode == bin);
                    if (stock == null)
                        s.Stock.Add(stock = new() { ItemCode = l.ItemCode, WhsCode = whs, BinCode = bin });
                    stock.Quantity += l.Counted;
                }
                receipt.Lines.Add(new() { ItemCode = l.ItemCode, WhsCode = whs, BinCode = bin, Quantity = l.Counted });
                l.Delivered += l.Counted;
                l.Closed = l.Delivered >= l.Quantity;
                Clear(l);
            }
            d.Receipts.Add(receipt);
            d.Closed = d.Lines.TrueForAll(l => l.Closed);
            return new();
        });
    }

    /// <summary>A batch booked on an open purchase line (for the item routes' draft look-ups).</summary>
    public static ItemBatchNumberDetail DraftBatch(Store s, string itemCode, string batchNumber) =>
        s.PurchaseDocuments.Where(d => !d.Closed).SelectMany(d => d.Lines).Where(l => l.ItemCode == itemCode).SelectMany(l => l.Batches)
            .FirstOrDefault(b => b.BatchNumber == batchNumber) is { } b
            ? Copy(b, new ItemBatchNumberDetail { ItemCode = itemCode, ItemName = s.FindItem(itemCode)?.ItemName, BatchNumber = b.BatchNumber, Quantity = b.Quantity })
            : null;

    /// <summary>A serial booked on an open purchase line.</summary>
    public static ItemSerialNumberDetail DraftSerial(Store s, string itemCode, string serialNumber) =>
        s.PurchaseDocuments.Where(d => !d.Closed).SelectMany(d => d.Lines).Where(l => l.ItemCode == itemCode).SelectMany(l => l.Serials)
            .FirstOrDefault(x => x.SerialNumber == serialNumber) is { } x
            ? new()
            {
                ItemCode = itemCode, ItemName = s.FindItem(itemCode)?.ItemName, SerialNumber = x.SerialNumber, ManufacturerSerialNumber = x.ManufacturerSerialNumber,
                ManufacturDate = x.ManufacturDate, InDate = x.InDate, ExpirationDate = x.ExpirationDate, GuaranteeStart = x.GuaranteeStart, GuaranteeEnd = x.GuaranteeEnd,
                LotNumber = x.LotNumber, Notes = x.Notes
            }
            : null;

    private static bool Matches(Store s, PurchaseDocument d, string q) =>
        q == "" || d.DocNum.ToString() == q || d.DocEntry.ToString() == q
        || new[] { d.CardCode, d.CardName, d.Reference }.Any(t => t?.Contains(q, StringComparison.OrdinalIgnoreCase) == true);

    private static PurchaseDocument Doc(Store s, int docEntry) => s.PurchaseDocuments.Find(d => !d.Closed && d.DocEntry == docEntry);

    private static (PurchaseDocument Doc, Line Line) Find(Store s, int docEntry, int lineNum) =>
        Doc(s, docEntry) is { } d ? (d, d.Lines.Find(l => !l.Closed && l.LineNum == lineNum)) : (null, null);

    private static double Open(Line l) => Math.Max(0, l.Quantity - l.Delivered);

    private static ItemUom Uom(Item item, string code) =>
        item.Uoms.Find(u => !string.IsNullOrEmpty(code) && u.UomCode == code) ?? item.Uoms.Find(u => u.UomCode == item.Unit) ?? new() { UomEntry = -1, UomCode = item.Unit };

    /// <summary>Taken by a stocked serial or one booked on an open purchase line.</summary>
    private static bool Known(Store s, string itemCode, string serial) =>
        s.Serials.Exists(x => x.ItemCode == itemCode && x.SerialNumber == serial) || DraftSerial(s, itemCode, serial) != null;

    private static void Clear(Line l)
    {
        (l.Counted, l.ReceiveWhs) = (0, null);
        l.Batches.Clear();
        l.Serials.Clear();
    }

    private static T Copy<T>(ItemBatchNumberDetail from, T to) where T : ItemBatchNumberDetail
    {
        if (from == null)
            return to;
        (to.ExpirationDate, to.ManufacturDate, to.InDate) = (from.ExpirationDate, from.ManufacturDate, from.InDate ?? to.InDate);
        (to.ManufacturerSerial, to.LotNumber, to.Notes) = (from.ManufacturerSerial, from.LotNumber, from.Notes);
        return to;
    }

    private static T Header<T>(PurchaseDocument d, T dto) where T : GoodsReceiptDto
    {
        (dto.ObjType, dto.DocEntry, dto.DocNum, dto.DocDate, dto.DocDueDate) = (d.ObjType, d.DocEntry, d.DocNum, d.DocDate, d.DocDueDate);
        (dto.CardCode, dto.CardName, dto.Reference, dto.PartialDelivery) = (d.CardCode, d.CardName, d.Reference, d.Receipts.Count > 0 ? "Y" : "N");
        return dto;
    }

    private static OrderItemDto Row(Store s, PurchaseDocument d, Line l)
    {
        var item = s.FindItem(l.ItemCode);
        var whs = l.ReceiveWhs ?? l.Warehouse;
        return new()
        {
            VisOrder = l.LineNum, PosNumber = l.LineNum, ItemCode = item.ItemCode, ItemName = item.ItemName, Description = item.ItemName,
            Quantity = Open(l), QuantityPiece = l.Counted, MeasureUnit = item.Unit, Warehouse = whs,
            WarehouseName = s.Warehouses.Find(w => w.WhsCode == whs)?.WhsName, BinAbs = -1, DocEntry = d.DocEntry, ManagementMethod = item.ManagementMethod,
            Barcode = item.Barcodes.FirstOrDefault()?.BcdCode, PartialDelivery = l.Delivered > 0 ? "Y" : "N"
        };
    }
}

// Stand-in routes of the backend: picking (api/Picklist/*): documents to pick, picking lists, lines, batches, serials, packages, posting. Not the real service.
using System.Net;
using PrineVia.Core;
using static Backend.BackendExtensions;

namespace Backend;

public static class PicklistRoutes
{
    private static readonly List<PackageDto> PackageTypes =
        [new() { PackageCode = 1, PackageName = "Carton S" }, new() { PackageCode = 2, PackageName = "Carton L" }, new() { PackageCode = 3, PackageName = "Pallet" }];

    public static void Map(WebApplication app)
    {
        app.Post<PicklistListQuery, PicklistListResponse>(PicklistListQuery.Route, (q, s) => new()
        {
            Values = Open(s).Where(d => (q.PicklistEntry <= 0 || d.AbsEntry == q.PicklistEntry) && Matches(q.SearchString, d.DocNum.ToString(), d.CardCode, d.CardName, d.Reference, d.PickListName))
                .OrderBy(d => d.DocDueDate).ThenBy(d => d.DocNum).Skip(q.Skip).Take(q.Take).Select(d => Header(d, new PicklistDto())).ToList()
        });

        app.Post<PicklistPickingListQuery, PicklistPickingListResponse>(PicklistPickingListQuery.Route, (q, s) => new()
        {
            Values = Open(s).Where(d => d.AbsEntry > 0).GroupBy(d => d.AbsEntry).Where(g => Matches(q.SearchString, g.Key.ToString(), g.First().PickListName))
                .OrderBy(g => g.Key).Skip(q.Skip).Take(q.Take).Select(g => new PickingListDto
                {
                    PicklistEntry = g.Key, Name = g.First().PickListName, PickDate = g.First().PickDate,
                    Progress = (decimal)Math.Round(100 * g.SelectMany(d => d.Lines).Sum(l => Math.Abs(l.Counted)) / Math.Max(1, g.SelectMany(d => d.Lines).Sum(l => Math.Abs(l.Quantity))))
                }).ToList()
        });

        app.Post<PicklistDetailQuery, PicklistListDetailResponse>(PicklistDetailQuery.Route, (q, s) =>
            Doc(s, q.DocEntry) is { } d ? new() { Value = Header(d, new PicklistDetailDto { Address = d.Address, Comments = d.Comments, PartialDeliveryAllowed = "Y", DefaultPackageType = 1 }) }
            : Fail<PicklistListDetailResponse>(HttpStatusCode.NotFound, $"no document {q.DocEntry}"));

        // Add: the lines still open (open quantity); Cancel: the lines picked so far (picked quantity); sorted by warehouse.
        app.Post<PicklistLinesQuery, PicklistLinesResponse>(PicklistLinesQuery.Route, (q, s) => new()
        {
            Values = Doc(s, q.DocEntry) is { } d
                ? d.Lines.Where(l => q.CurrentMode == GoodsReceiptsMode.Cancel ? l.Counted != 0 : l.Counted != l.Quantity).OrderBy(l => l.Warehouse).ThenBy(l => l.PosNumber)
                    .Select(l => OrderLine(s, d, l, q.CurrentMode == GoodsReceiptsMode.Cancel ? l.Counted : l.Quantity - l.Counted)).ToList()
                : new()
        });

        app.Post<PicklistItemDetailQuery, PicklistItemDetailResponse>(PicklistItemDetailQuery.Route, (q, s) =>
        {
            var d = Doc(s, q.DocEntry);
            var item = s.FindItem(q.ItemCode ?? "");
            var l = q.PosNumber >= 0 ? d?.Lines.Find(x => x.PosNumber == q.PosNumber)
                : d?.Lines.Where(x => x.ItemCode == item?.ItemCode).OrderBy(x => x.Counted == x.Quantity).FirstOrDefault();
            return l == null || l.ItemCode != item?.ItemCode ? new() : new() { Value = ItemDetail(s, d, l, item, q.MeasureUnitCode, q.Barcode) };
        });

        app.Post<PicklistBatchLinesQuery, PicklistBatchLinesResponse>(PicklistBatchLinesQuery.Route, (q, s) => new()
        {
            Values = Line(s, q.DocEntry, q.PosNumber) is { } l
                ? l.Batches.Select(b => new PicklistBatchLineDto
                {
                    BatchNumber = b.Number, Quantity = b.Quantity,
                    ExpirationDateFormated = s.Batches.Find(x => x.ItemCode == l.ItemCode && x.BatchNumber == b.Number)?.ExpirationDate?.ToString("dd.MM.yyyy")
                }).ToList()
                : new()
        });

        app.Post<PicklistSerialLinesQuery, PicklistSerialLinesResponse>(PicklistSerialLinesQuery.Route, (q, s) => new()
        {
            Values = Line(s, q.DocEntry, q.PosNumber) is { } l
                ? l.Serials.Select(n => new PicklistSerialLineDto
                {
                    SerialNumber = n.Number, CreateDateFormated = s.Serials.Find(x => x.ItemCode == l.ItemCode && x.SerialNumber == n.Number)?.InDate?.ToString("dd.MM.yyyy")
                }).ToList()
                : new()
        });

        app.Post<PicklistLineCountCommand, PicklistLineCountResponse>(PicklistLineCountCommand.Route, (c, s) =>
        {
            var d = Doc(s, c.DocEntry);
            var l = c.PosNumber >= 0 ? d?.Lines.Find(x => x.PosNumber == c.PosNumber) : d?.Lines.Find(x => x.ItemCode == c.ItemCode);
            if (l == null)
                return Fail<PicklistLineCountResponse>(HttpStatusCode.NotFound, $"{c.ItemCode} is not on document {c.DocEntry}");
            var item = s.FindItem(l.ItemCode);
            var qty = c.Quantity * Factor(item, c.MeasureUnitCode);
            var error = Count(s, d, l, item, qty, c.PickMode, c.SerialBatchNum, c.PackageNum);
            return error == null ? new() : Fail<PicklistLineCountResponse>(HttpStatusCode.BadRequest, error);
        });

        app.Post<PicklistLineRemoveSerialBatchCommand, PicklistLineRemoveSerialBatchResponse>(PicklistLineRemoveSerialBatchCommand.Route, (c, s) =>
        {
            var l = Line(s, c.DocEntry, c.PosNumber);
            var booked = l?.Batches.Concat(l.Serials).FirstOrDefault(b => b.Number == c.SerialBatchNum);
            if (booked == null)
                return Fail<PicklistLineRemoveSerialBatchResponse>(HttpStatusCode.NotFound, $"{c.SerialBatchNum} is not booked on line {c.PosNumber}");
            Unbook(s, c.DocEntry, l, booked);
            return new();
        });

        app.Post<PicklistSerialBatchEditCommand, PicklistSerialBatchEditResponse>(PicklistSerialBatchEditCommand.Route, (c, s) =>
        {
            var l = Line(s, c.DocEntry, c.PosNumber);
            var batch = l?.Batches.Find(b => b.Number == c.SerialBatchNum);
            var serial = l?.Serials.Find(b => b.Number == c.SerialBatchNum);
            if (batch == null && serial == null)
                return Fail<PicklistSerialBatchEditResponse>(HttpStatusCode.NotFound, $"{c.SerialBatchNum} is not booked on line {c.PosNumber}");
            var (booked, number, qty) = batch != null
                ? (batch, c.BatchNumberDetail?.BatchNumber, Math.Sign(l.Quantity) * Math.Abs(c.BatchNumberDetail?.Quantity ?? batch.Quantity))
                : (serial, c.SerialNumberDetail?.SerialNumber, serial.Quantity);
            Unbook(s, c.DocEntry, l, booked);
            var error = Count(s, Doc(s, c.DocEntry), l, s.FindItem(l.ItemCode), qty, PickMode.Add, string.IsNullOrEmpty(number) ? booked.Number : number, booked.PackageNum);
            if (error != null)
                Count(s, Doc(s, c.DocEntry), l, s.FindItem(l.ItemCode), booked.Quantity, PickMode.Add, booked.Number, booked.PackageNum);
            return error == null ? new() : Fail<PicklistSerialBatchEditResponse>(HttpStatusCode.BadRequest, error);
        });

        app.Post<PicklistBatchCountCommand, PicklistBatchCountResponse>(PicklistBatchCountCommand.Route, (c, s) =>
        {
            var d = Doc(s, c.DocEntry);
            if (d == null)
                return Fail<PicklistBatchCountResponse>(HttpStatusCode.NotFound, $"no document {c.DocEntry}");
            if (c.Barcodes == null || c.Barcodes.Count == 0)
                return Fail<PicklistBatchCountResponse>(HttpStatusCode.BadRequest, "no barcodes");
            var booking = new List<(Picklist.PicklistLine Line, double Qty, string Number)>();
            foreach (var code in c.Barcodes)
            {
                var item = s.FindItem(code);
                var batch = item == null ? s.Batches.Find(b => b.BatchNumber == code) : null;
                var serial = item == null && batch == null ? s.Serials.Find(x => x.SerialNumber == code) : null;
                var itemCode = item?.ItemCode ?? batch?.ItemCode ?? serial?.ItemCode;
                var l = d.Lines.Where(x => x.ItemCode == itemCode && x.Quantity > 0).OrderBy(x => x.Counted >= x.Quantity).FirstOrDefault();
                if (l == null)
                    return Fail<PicklistBatchCountResponse>(HttpStatusCode.NotFound, $"{code} is on no line of document {d.DocNum}");
                if (item != null && item.ManagementMethod != ManagementMethodEnum.None)
                    return Fail<PicklistBatchCountResponse>(HttpStatusCode.BadRequest, $"{code}: scan the batch or serial number of {item.ItemCode}");
                var uom = item?.Uoms.Find(u => u.UomEntry == item.Barcodes.Find(b => b.BcdCode == code)?.UomEntry);
                booking.Add((l, uom?.Factor ?? 1, batch?.BatchNumber ?? serial?.SerialNumber));
            }
            var done = new List<(Picklist.PicklistLine Line, double Qty, string Number)>();
            foreach (var b in booking)
            {
                var error = Count(s, d, b.Line, s.FindItem(b.Line.ItemCode), b.Qty, PickMode.Add, b.Number, c.PackageNum);
                if (error != null)
                {
                    foreach (var u in done)
                        Count(s, d, u.Line, s.FindItem(u.Line.ItemCode), -u.Qty, PickMode.Add, u.Number, c.PackageNum);
                    return Fail<PicklistBatchCountResponse>(HttpStatusCode.BadRequest, error);
                }
                done.Add(b);
            }
            return new();
        });

        app.Post<PicklistLineCountAllCommand, PicklistLineCountAllResponse>(PicklistLineCountAllCommand.Route, (c, s) =>
        {
            var d = Doc(s, c.DocEntry);
            if (d == null)
                return Fail<PicklistLineCountAllResponse>(HttpStatusCode.NotFound, $"no document {c.DocEntry}");
            foreach (var l in d.Lines.Where(x => x.Counted != x.Quantity))
            {
                var item = s.FindItem(l.ItemCode);
                if (item?.ManagementMethod is not (ManagementMethodEnum.Batch or ManagementMethodEnum.Serial))
                    Count(s, d, l, item, l.Quantity, PickMode.Update, null, -1);
                else if (l.Quantity > 0 && item.ManagementMethod == ManagementMethodEnum.Batch)
                    foreach (var b in s.Batches.Where(x => x.ItemCode == l.ItemCode && x.WhsCode == l.Warehouse && x.Quantity > Picked(s, l.ItemCode, x.BatchNumber)).OrderBy(x => x.ExpirationDate).ToList())
                        Count(s, d, l, item, Math.Min(l.Quantity - l.Counted, b.Quantity - Picked(s, l.ItemCode, b.BatchNumber)), PickMode.Add, b.BatchNumber, -1);
                else if (l.Quantity > 0)
                    foreach (var n in s.Serials.Where(x => x.ItemCode == l.ItemCode && x.WhsCode == l.Warehouse).ToList())
                        Count(s, d, l, item, 1, PickMode.Add, n.SerialNumber, -1);
            }
            return new();
        });

        app.Post<PicklistResetCommand, PicklistResetResponse>(PicklistResetCommand.Route, (c, s) =>
        {
            var d = Doc(s, c.DocEntry);
            if (d == null)
                return Fail<PicklistResetResponse>(HttpStatusCode.NotFound, $"no document {c.DocEntry}");
            foreach (var l in d.Lines)
                (l.Counted, l.PackageNum) = (0, -1);
            d.Lines.ForEach(l => { l.Batches.Clear(); l.Serials.Clear(); });
            s.Packages.Where(p => p.DocEntry == d.DocEntry).ToList().ForEach(p => p.Contents.Clear());
            return new();
        });

        // Posting: picked quantities leave stock (returns come back), the document closes.
        app.Post<PicklistCreateCommand, PicklistCreateResponse>(PicklistCreateCommand.Route, (c, s) =>
        {
            var d = Doc(s, c.DocEntry);
            if (d == null)
                return Fail<PicklistCreateResponse>(HttpStatusCode.NotFound, $"no document {c.DocEntry}");
            if (d.Lines.All(l => l.Counted == 0))
                return Fail<PicklistCreateResponse>(HttpStatusCode.BadRequest, "nothing is picked");
            foreach (var l in d.Lines.Where(x => x.Counted != 0))
            {
                foreach (var b in l.Batches)
                {
                    var stock = s.Batches.Find(x => x.ItemCode == l.ItemCode && x.BatchNumber == b.Number && x.WhsCode == l.Warehouse);
                    if (stock == null)
                        s.Batches.Add(stock = new() { ItemCode = l.ItemCode, BatchNumber = b.Number, WhsCode = l.Warehouse, InDate = DateTime.Today });
                    stock.Quantity -= b.Quantity;
                }
                foreach (var n in l.Serials)
                    if (n.Quantity > 0)
                        s.Serials.RemoveAll(x => x.ItemCode == l.ItemCode && x.SerialNumber == n.Number);
                    else
                        s.Serials.Add(new() { ItemCode = l.ItemCode, SerialNumber = n.Number, WhsCode = l.Warehouse, InDate = DateTime.Today });
                if (s.FindItem(l.ItemCode)?.ManagementMethod is ManagementMethodEnum.Batch or ManagementMethodEnum.Serial)
                    continue;
                var left = l.Counted;
                foreach (var st in s.Stock.Where(x => x.ItemCode == l.ItemCode && x.WhsCode == l.Warehouse && (left < 0 || x.Quantity > 0)).ToList())
                {
                    var take = left < 0 ? left : Math.Min(left, st.Quantity);
                    st.Quantity -= take;
                    left -= take;
                    if (left == 0)
                        break;
                }
                if (left != 0)
                    s.Stock.Add(new() { ItemCode = l.ItemCode, WhsCode = l.Warehouse, Quantity = -left });
            }
            d.Closed = true;
            return new();
        });

        app.Post<PicklistPackageListQuery, PicklistPackageListResponse>(PicklistPackageListQuery.Route, (q, s) => new()
        {
            Values = s.Packages.Where(p => p.DocEntry == q.DocEntry).OrderBy(p => p.PackageNum).Select(p => PackageOut(s, p)).ToList()
        });

        app.Post<PicklistPackagesQuery, PicklistPackagesResponse>(PicklistPackagesQuery.Route, (q, s) => new() { Values = PackageTypes });

        app.Post<PicklistPackageDetailQuery, PicklistPackageDetailResponse>(PicklistPackageDetailQuery.Route, (q, s) =>
            s.Packages.Find(p => p.DocEntry == q.DocEntry && p.PackageNum.ToString() == q.PackageCode) is { } p ? new() { Value = PackageOut(s, p) }
            : Fail<PicklistPackageDetailResponse>(HttpStatusCode.NotFound, $"no package {q.PackageCode}"));

        app.Post<PicklistPackageCreateCommand, PicklistPackageCreateResponse>(PicklistPackageCreateCommand.Route, (c, s) =>
        {
            if (Doc(s, c.DocEntry) == null)
                return Fail<PicklistPackageCreateResponse>(HttpStatusCode.NotFound, $"no document {c.DocEntry}");
            if (!PackageTypes.Exists(t => t.PackageCode == c.PackageType))
                return Fail<PicklistPackageCreateResponse>(HttpStatusCode.BadRequest, $"no package type {c.PackageType}");
            var p = c.PackageEditMode == PackageEditMode.Update ? s.Packages.Find(x => x.DocEntry == c.DocEntry && x.PackageNum == c.PackageNumber) : new Package
            {
                DocEntry = c.DocEntry, PackageNum = s.Packages.Select(x => x.PackageNum).DefaultIfEmpty(0).Max() + 1
            };
            if (p == null)
                return Fail<PicklistPackageCreateResponse>(HttpStatusCode.NotFound, $"no package {c.PackageNumber}");
            if (c.PackageEditMode != PackageEditMode.Update)
                s.Packages.Add(p);
            (p.PackageType, p.Weight, p.WeightUnit, p.Express, p.DangerousGoods, p.BulkyGoods, p.Certified, p.TrackingNumber) =
                (c.PackageType, c.Weight, c.WeightUnit, c.Express, c.DangerousGoods, c.BulkyGoods, c.Certified, c.TrackingNumber);
            return new();
        });

        app.Post<PicklistPackageDeleteCommand, PicklistPackageDeleteResponse>(PicklistPackageDeleteCommand.Route, (c, s) =>
        {
            var p = s.Packages.Find(x => x.DocEntry == c.DocEntry && x.PackageNum == c.PackageNumber);
            if (p == null)
                return Fail<PicklistPackageDeleteResponse>(HttpStatusCode.NotFound, $"no package {c.PackageNumber}");
            s.Packages.Remove(p);
            foreach (var l in Doc(s, c.DocEntry)?.Lines ?? new())
            {
                l.Batches.Concat(l.Serials).Where(b => b.PackageNum == p.PackageNum).ToList().ForEach(b => b.PackageNum = -1);
                if (l.PackageNum == p.PackageNum)
                    l.PackageNum = -1;
            }
            return new();
        });
    }

    private static IEnumerable<Picklist> Open(Store s) => s.Picklists.Where(d => !d.Closed);

    private static Picklist Doc(Store s, int docEntry) => s.Picklists.Find(d => d.DocEntry == docEntry && !d.Closed);

    private static Picklist.PicklistLine Line(Store s, int docEntry, int pos) => Doc(s, docEntry)?.Lines.Find(l => l.PosNumber == pos);

    private static bool Matches(string search, params string[] values) =>
        string.IsNullOrWhiteSpace(search) || values.Any(v => v?.Contains(search.Trim(), StringComparison.OrdinalIgnoreCase) == true);

    private static double Factor(Item item, string uomCode) => item?.Uoms.Find(u => u.UomCode == uomCode)?.Factor ?? 1;

    /// <summary>How much of a batch (or whether a serial) is picked on all open documents.</summary>
    private static double Picked(Store s, string itemCode, string number) =>
        Open(s).SelectMany(d => d.Lines).Where(l => l.ItemCode == itemCode).SelectMany(l => l.Batches.Concat(l.Serials)).Where(b => b.Number == number).Sum(b => b.Quantity);

    /// <summary>Books qty (inventory units, signed like the line) on the line: Add adds, Update sets; a batch or serial number goes with it. Null, or why not.</summary>
    private static string Count(Store s, Picklist d, Picklist.PicklistLine l, Item item, double qty, PickMode mode, string number, int packageNum)
    {
        var sign = Math.Sign(l.Quantity);
        var method = item?.ManagementMethod ?? ManagementMethodEnum.None;
        if (method != ManagementMethodEnum.None && string.IsNullOrEmpty(number))
            return $"{l.ItemCode} is picked by batch or serial number";
        if (sign < 0 && method != ManagementMethodEnum.None)
            qty = -Math.Abs(qty);
        var counted = mode == PickMode.Update && method == ManagementMethodEnum.None ? qty : l.Counted + qty;
        if (counted * sign < 0)
            return l.Quantity < 0 ? "a return line takes quantities below 0" : "the quantity must not be below 0";
        if (Math.Abs(counted) > Math.Abs(l.Quantity))
            return $"{Math.Abs(counted)} exceeds the ordered {Math.Abs(l.Quantity)}";
        if (sign > 0 && method == ManagementMethodEnum.None && counted > s.OnHand(l.ItemCode, l.Warehouse))
            return $"only {s.OnHand(l.ItemCode, l.Warehouse)} of {l.ItemCode} in stock in {l.Warehouse}";
        if (method == ManagementMethodEnum.Batch)
        {
            var stock = s.Batches.Where(b => b.ItemCode == l.ItemCode && b.BatchNumber == number && b.WhsCode == l.Warehouse).Sum(b => b.Quantity);
            if (!s.Batches.Exists(b => b.ItemCode == l.ItemCode && b.BatchNumber == number))
                return $"no batch {number} of {l.ItemCode}";
            if (sign > 0 && Picked(s, l.ItemCode, number) + qty > stock)
                return $"only {stock - Picked(s, l.ItemCode, number)} of batch {number} left in {l.Warehouse}";
            var b = l.Batches.Find(x => x.Number == number);
            if (b == null)
                l.Batches.Add(b = new() { Number = number, PackageNum = packageNum });
            b.Quantity += qty;
            if (b.Quantity == 0)
                l.Batches.Remove(b);
        }
        else if (method == ManagementMethodEnum.Serial)
        {
            if (Math.Abs(qty) != 1)
                return "a serial number counts 1";
            var booked = l.Serials.Find(x => x.Number == number);
            if (Math.Sign(qty) != sign)
            {
                if (booked == null)
                    return $"serial {number} is not booked on this line";
                l.Serials.Remove(booked);
            }
            else
            {
                var inStock = s.Serials.Find(x => x.ItemCode == l.ItemCode && x.SerialNumber == number);
                if (sign > 0 && inStock?.WhsCode != l.Warehouse)
                    return $"serial {number} is not in stock in {l.Warehouse}";
                if (sign < 0 && inStock != null)
                    return $"serial {number} is in stock already";
                if (Picked(s, l.ItemCode, number) != 0)
                    return $"serial {number} is picked already";
                l.Serials.Add(new() { Number = number, Quantity = qty, PackageNum = packageNum });
            }
        }
        l.Counted = counted;
        if (packageNum > 0 && s.Packages.Find(p => p.PackageNum == packageNum && p.DocEntry == d.DocEntry) is { } pack)
        {
            var content = pack.Contents.Find(x => x.PosNumber == l.PosNumber && x.Number == number);
            if (content == null)
                pack.Contents.Add(content = new() { ItemCode = l.ItemCode, PosNumber = l.PosNumber, Number = number });
            content.Quantity += qty;
            if (content.Quantity == 0)
                pack.Contents.Remove(content);
            l.PackageNum = packageNum;
        }
        return null;
    }

    private static void Unbook(Store s, int docEntry, Picklist.PicklistLine l, Picklist.PickedBatch booked)
    {
        l.Batches.Remove(booked);
        l.Serials.Remove(booked);
        l.Counted -= booked.Quantity;
        foreach (var p in s.Packages.Where(p => p.DocEntry == docEntry))
            p.Contents.RemoveAll(x => x.PosNumber == l.PosNumber && x.Number == booked.Number);
    }

    private static T Header<T>(Picklist d, T dto) where T : PicklistDto
    {
        (dto.ObjType, dto.DocEntry, dto.DocNum, dto.DocDate, dto.DocDueDate, dto.Reference, dto.CardCode, dto.CardName) =
            (d.ObjType, d.DocEntry, d.DocNum, d.DocDate, d.DocDueDate, d.Reference, d.CardCode, d.CardName);
        (dto.PartialDelivery, dto.IsComplete, dto.Address2, dto.PicklistEntry) = ("Y", d.Lines.All(l => l.Counted == l.Quantity), d.Address, d.AbsEntry);
        return dto;
    }

    private static OrderItemDto OrderLine(Store s, Picklist d, Picklist.PicklistLine l, double qty)
    {
        var item = s.FindItem(l.ItemCode);
        return new()
        {
            VisOrder = l.PosNumber, PosNumber = l.PosNumber, ItemCode = l.ItemCode, ItemName = item?.ItemName, Description = item?.ItemName, Quantity = qty, QuantityPiece = qty,
            MeasureUnit = item?.Unit, Warehouse = l.Warehouse, WarehouseName = s.Warehouses.Find(w => w.WhsCode == l.Warehouse)?.WhsName,
            Barcode = item?.Barcodes.FirstOrDefault()?.BcdCode, DocEntry = d.DocEntry, PicklistEntry = d.AbsEntry, PartialDelivery = "Y",
            ManagementMethod = item?.ManagementMethod ?? ManagementMethodEnum.None, BinAbs = -1
        };
    }

    /// <summary>The line in the unit asked for, else the unit of the scanned barcode, else the inventory unit.</summary>
    private static PicklistItemDetailDto ItemDetail(Store s, Picklist d, Picklist.PicklistLine l, Item item, string uomCode, string barcode)
    {
        var uom = item.Uoms.Find(u => u.UomCode == uomCode) ?? item.Uoms.Find(u => u.UomEntry == item.Barcodes.Find(b => b.BcdCode == barcode)?.UomEntry)
                  ?? item.Uoms.Find(u => u.UomCode == item.Unit);
        var f = uom?.Factor ?? 1;
        var onHand = s.OnHand(l.ItemCode, l.Warehouse);
        return new()
        {
            ObjType = d.ObjType, DocEntry = d.DocEntry, DocNum = d.DocNum, PosNumber = l.PosNumber, Quantity = l.Quantity / f, CountedQty = l.Counted / f,
            OrderedQty = l.Quantity / f, DeliveredQty = 0, Warehouse = l.Warehouse, WarehouseName = s.Warehouses.Find(w => w.WhsCode == l.Warehouse)?.WhsName,
            MeasureUnit = uom?.UomName, MeasureUnitCode = uom?.UomCode ?? item.Unit, IsBaseUnit = f == 1, InvntItem = "Y", SellItem = "Y", PrchseItem = "Y",
            OnHand = onHand / f, IsAvailable = onHand / f, Unit = item.Unit, CountingUnit = item.Unit, ItemCode = item.ItemCode, ItemName = item.ItemName,
            Barcode = item.Barcodes.FirstOrDefault()?.BcdCode, ItmsGrpNam = item.ItmsGrpNam, InventoryItem = "Y", PackageNum = l.PackageNum,
            ManagementMethod = item.ManagementMethod, PicklistEntry = d.AbsEntry, GS1Relevance = "N", HasBinLocation = "N"
        };
    }

    private static OrderPackageDto PackageOut(Store s, Package p) => new()
    {
        DocEntry = p.DocEntry, PackageNum = p.PackageNum, PackageType = p.PackageType, PackageTypeName = PackageTypes.Find(t => t.PackageCode == p.PackageType)?.PackageName,
        Weight = p.Weight, WeightUnit = p.WeightUnit, WeightUnitCode = p.WeightUnit, Express = p.Express ?? "N", DangerousGoods = p.DangerousGoods ?? "N",
        BulkyGoods = p.BulkyGoods ?? "N", Certified = p.Certified ?? "N", TrackingNumber = p.TrackingNumber, ItemCode = p.Contents.FirstOrDefault()?.ItemCode
    };
}

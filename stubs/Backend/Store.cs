// Stand-in: the in-memory warehouse of the backend stand-in, loaded from seed.json. Not the real ERP data model.
using Newtonsoft.Json;
using PrineVia.Core;
using PrineVia.Global;

namespace Backend;

public class Store
{
    /// <summary>Login of the user the sign-in stand-in signs in (a login_hint wins); null: the first user.</summary>
    public string SignInUser { get; set; }
    public int TokenLifetime { get; set; } = 3600;
    public List<User> Users { get; set; } = new();
    public List<Tenant> Tenants { get; set; } = new();
    public List<Translation> Translations { get; set; } = new();
    public List<Warehouse> Warehouses { get; set; } = new();
    public List<Item> Items { get; set; } = new();
    /// <summary>Quantities of items managed by neither batch nor serial; those live in Batches and Serials.</summary>
    public List<StockLine> Stock { get; set; } = new();
    public List<Batch> Batches { get; set; } = new();
    public List<Serial> Serials { get; set; } = new();
    public List<Picklist> Picklists { get; set; } = new();
    public List<PurchaseDocument> PurchaseDocuments { get; set; } = new();
    public List<CountingList> CountingLists { get; set; } = new();
    public List<Transfer> Transfers { get; set; } = new();
    public List<Package> Packages { get; set; } = new();
    /// <summary>Past stock movements per item (the item detail's transactions tab).</summary>
    public List<ItemTransaction> Transactions { get; set; } = new();
    public List<LabelPrint> LabelPrints { get; set; } = new();

    public static Store Load(string path) => JsonConvert.DeserializeObject<Store>(File.ReadAllText(path));

    public Item FindItem(string codeOrBarcode) =>
        Items.Find(i => string.Equals(i.ItemCode, codeOrBarcode, StringComparison.OrdinalIgnoreCase))
        ?? Items.Find(i => i.Barcodes.Exists(b => b.BcdCode == codeOrBarcode));

    public double OnHand(string itemCode, string whsCode = null, string binCode = null)
    {
        bool At(string w, string b) => (whsCode == null || w == whsCode) && (binCode == null || b == binCode);
        return FindItem(itemCode)?.ManagementMethod switch
        {
            ManagementMethodEnum.Batch => Batches.Where(b => b.ItemCode == itemCode && At(b.WhsCode, b.BinCode)).Sum(b => b.Quantity),
            ManagementMethodEnum.Serial => Serials.Count(s => s.ItemCode == itemCode && At(s.WhsCode, s.BinCode)),
            _ => Stock.Where(s => s.ItemCode == itemCode && At(s.WhsCode, s.BinCode)).Sum(s => s.Quantity)
        };
    }
}

public class User
{
    public string Id { get; set; }
    public string Login { get; set; }
    public string Name { get; set; }
    public string GivenName { get; set; }
    public string FamilyName { get; set; }
    public string Email { get; set; }
    public string Phone { get; set; }
    public string AccountId { get; set; }
    /// <summary>Permissions as the app reads them: "stock_counting|stock_info|...".</summary>
    public string Subscription { get; set; }
    public UiLanguages Language { get; set; }
    /// <summary>The token endpoint refuses this user's sign-in (400 invalid_grant).</summary>
    public bool Refused { get; set; }
}

public class Tenant
{
    public string UserId { get; set; }
    public string SapPassword { get; set; }
    public UserConfigurationDto Config { get; set; }
}

public class Translation
{
    public int Key { get; set; }
    public UiLanguages Language { get; set; }
    public string Text { get; set; }
}

public class Warehouse
{
    public string WhsCode { get; set; }
    public string WhsName { get; set; }
    public bool IsDefault { get; set; }
    public bool Inactive { get; set; }
    public List<Bin> Bins { get; set; } = new();
}

public class Bin
{
    public int AbsEntry { get; set; }
    public string BinCode { get; set; }
    public string Barcode { get; set; }
    public string Description { get; set; }
}

public class Item
{
    public string ItemCode { get; set; }
    public string ItemName { get; set; }
    public string ItmsGrpNam { get; set; }
    public ManagementMethodEnum ManagementMethod { get; set; }
    /// <summary>Inventory unit code, one of Uoms.</summary>
    public string Unit { get; set; }
    public List<ItemUom> Uoms { get; set; } = new();
    public List<ItemBarcode> Barcodes { get; set; } = new();
}

public class ItemUom
{
    public int UomEntry { get; set; }
    public string UomCode { get; set; }
    public string UomName { get; set; }
    /// <summary>Inventory units per one of this unit.</summary>
    public double Factor { get; set; } = 1;
}

public class ItemBarcode
{
    public string BcdCode { get; set; }
    public int UomEntry { get; set; }
}

public class StockLine
{
    public string ItemCode { get; set; }
    public string WhsCode { get; set; }
    public string BinCode { get; set; }
    public double Quantity { get; set; }
}

public class Batch
{
    public string ItemCode { get; set; }
    public string BatchNumber { get; set; }
    public string WhsCode { get; set; }
    public string BinCode { get; set; }
    public double Quantity { get; set; }
    public DateTime? ExpirationDate { get; set; }
    public DateTime? InDate { get; set; }
}

public class Serial
{
    public string ItemCode { get; set; }
    public string SerialNumber { get; set; }
    public string WhsCode { get; set; }
    public string BinCode { get; set; }
    public DateTime? InDate { get; set; }
}

// Documents: the feature routes add their fields and lines.
/// <summary>A document to pick (a sales order, or a return when lines are negative); AbsEntry: its picking list (wave), -1 none.</summary>
public class Picklist
{
    public int AbsEntry { get; set; } = -1;
    public bool Closed { get; set; }
    public string PickListName { get; set; }
    public DateTime PickDate { get; set; }
    public int DocEntry { get; set; }
    public int DocNum { get; set; }
    public SapObjectTypeEnum ObjType { get; set; } = SapObjectTypeEnum.DocOfSalesOrder;
    public DateTime DocDate { get; set; }
    public DateTime DocDueDate { get; set; }
    public string Reference { get; set; }
    public string CardCode { get; set; }
    public string CardName { get; set; }
    public string Address { get; set; }
    public string Comments { get; set; }
    public List<PicklistLine> Lines { get; set; } = new();

    /// <summary>Quantity: ordered, in inventory units (below 0: a return); Counted: picked so far, same sign.</summary>
    public class PicklistLine
    {
        public int PosNumber { get; set; }
        public string ItemCode { get; set; }
        public string Warehouse { get; set; }
        public double Quantity { get; set; }
        public double Counted { get; set; }
        public int PackageNum { get; set; } = -1;
        public List<PickedBatch> Batches { get; set; } = new();
        public List<PickedBatch> Serials { get; set; } = new();
    }

    /// <summary>A batch (Quantity) or serial number (Quantity ±1) booked on a line, and the package it went into (-1 none).</summary>
    public class PickedBatch
    {
        public string Number { get; set; }
        public double Quantity { get; set; }
        public int PackageNum { get; set; } = -1;
    }
}

public class PurchaseDocument
{
    public int DocEntry { get; set; }
    public bool Closed { get; set; }
    public SapObjectTypeEnum ObjType { get; set; } = SapObjectTypeEnum.DocOfPurchaseOrder;
    public int DocNum { get; set; }
    public DateTime DocDate { get; set; }
    public DateTime DocDueDate { get; set; }
    public string CardCode { get; set; }
    public string CardName { get; set; }
    public string Reference { get; set; }
    public string Address { get; set; }
    public string Comments { get; set; }
    public List<PurchaseLine> Lines { get; set; } = new();
    /// <summary>Goods receipts posted against this document.</summary>
    public List<PurchaseReceipt> Receipts { get; set; } = new();

    /// <summary>An ordered line; Counted, ReceiveWhs, Batches and Serials are the goods receipt being counted.</summary>
    public class PurchaseLine
    {
        public int LineNum { get; set; }
        public string ItemCode { get; set; }
        /// <summary>Ordered, in the inventory unit.</summary>
        public double Quantity { get; set; }
        /// <summary>Received by earlier receipts, in the inventory unit.</summary>
        public double Delivered { get; set; }
        public string Warehouse { get; set; }
        public bool Closed { get; set; }
        public double Counted { get; set; }
        public string ReceiveWhs { get; set; }
        public List<ReceivedBatch> Batches { get; set; } = new();
        public List<ReceivedSerial> Serials { get; set; } = new();
    }

    public class ReceivedBatch : ItemBatchNumberDetail
    {
        public int LineNum { get; set; }
    }

    public class ReceivedSerial : ItemSerialNumberDetail
    {
        public int LineNum { get; set; }
    }

    public class PurchaseReceipt
    {
        public int DocNum { get; set; }
        public DateTime DocDate { get; set; }
        public string UserCode { get; set; }
        public List<StockLine> Lines { get; set; } = new();
    }
}

public class CountingList
{
    public int DocEntry { get; set; }
    public bool Closed { get; set; }
    public int DocNum { get; set; }
    public DateTime CountDate { get; set; }
    public string Warehouse { get; set; }
    public bool IsAdHoc { get; set; }
    public string Reference { get; set; }
    public string Remarks { get; set; }
    public string Taker { get; set; }
    public List<CountingLine> Lines { get; set; } = new();
}

/// <summary>A counting list line: the item in one bin (BinAbs -1: a warehouse without bins) and what was counted.</summary>
public class CountingLine
{
    public int LineNum { get; set; }
    public string ItemCode { get; set; }
    public int BinAbs { get; set; } = -1;
    public double Qty { get; set; }
    public bool Counted { get; set; }
    public List<CountedBatch> Batches { get; set; } = new();
    public List<string> Serials { get; set; } = new();
}

public class CountedBatch
{
    public string BatchNumber { get; set; }
    public double Quantity { get; set; }
}

public class Transfer
{
    public int DocEntry { get; set; }
    public bool Closed { get; set; }
    /// <summary>Draft: a stock transfer (posting moves the stock); Request: a transfer request (posting records it).</summary>
    public StockTransferEnum Type { get; set; }
    public string FromWarehouse { get; set; }
    public string ToWarehouse { get; set; }
    public List<TransferLine> Lines { get; set; } = new();
}

public class TransferLine
{
    public int LineNum { get; set; }
    public string ItemCode { get; set; }
    /// <summary>In the line's unit; for batch and serial items the sum of SerialBatches once any are given.</summary>
    public double Quantity { get; set; }
    public int UomEntry { get; set; } = -1;
    public List<TransferSerialBatch> SerialBatches { get; set; } = new();
}

public class TransferSerialBatch
{
    public int LineNum { get; set; }
    public string Number { get; set; }
    public double Quantity { get; set; }
}

public class Package
{
    public int PackageNum { get; set; }
    public int DocEntry { get; set; }
    public int PackageType { get; set; }
    public double Weight { get; set; }
    public string WeightUnit { get; set; }
    public string Express { get; set; } = "N";
    public string DangerousGoods { get; set; } = "N";
    public string BulkyGoods { get; set; } = "N";
    public string Certified { get; set; } = "N";
    public string TrackingNumber { get; set; }
    /// <summary>What was packed: item, line, quantity and batch or serial number (null for plain items).</summary>
    public List<PackageContent> Contents { get; set; } = new();

    public class PackageContent
    {
        public string ItemCode { get; set; }
        public int PosNumber { get; set; }
        public double Quantity { get; set; }
        public string Number { get; set; }
    }
}

public class ItemTransaction : ItemTransactionDto
{
    public string ItemCode { get; set; }
}

public class LabelPrint
{
    public string ItemCode { get; set; }
    public int Amount { get; set; }
    public string UserCode { get; set; }
}

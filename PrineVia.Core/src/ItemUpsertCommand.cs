namespace PrineVia.Core;
public class ItemUpsertCommand : CommandBase
{
    public const string Route = "api/Item/ItemUpsert";
    public override string ApiRoute => Route;
    public string ItemCode { get; set; }
    public string ItemName { get; set; }
    public string ForeignName { get; set; }
    public string BarCode { get; set; }
    public string Comment { get; set; }
    public string ValidRemarks { get; set; }
    public string ItemGroupName { get; set; }
    public string ManufacturerName { get; set; }
    public string PurchaseVATGroup { get; set; }
    public string SalesVATGroup { get; set; }
    public string Mainsupplier { get; set; }
    public string SupplierCatalogNo { get; set; }
    public string PurchaseUnit { get; set; }
    public double PurchaseItemsPerUnit { get; set; }
    public string PurchasePackagingUnit { get; set; }
    public double PurchaseQtyPerPackUnit { get; set; }
    public double PurchaseFactor1 { get; set; }
    public double PurchaseFactor2 { get; set; }
    public double PurchaseFactor3 { get; set; }
    public double PurchaseFactor4 { get; set; }
    public string SalesUnit { get; set; }
    public double SalesItemsPerUnit { get; set; }
    public string SalesPackagingUnit { get; set; }
    public double SalesQtyPerPackUnit { get; set; }
    public double SalesFactor1 { get; set; }
    public double SalesFactor2 { get; set; }
    public double SalesFactor3 { get; set; }
    public double SalesFactor4 { get; set; }
    public int GLMethod { get; set; }
    public string InventoryUOM { get; set; }
    public string UomGroupCode { get; set; }
    public string InventoryUoMCode { get; set; }
    public double AvgStdPrice { get; set; }
    public string DefaultWarehouse { get; set; }
    public double MinInventory { get; set; }
    public double MaxInventory { get; set; }
    public string ISOriCntry { get; set; }
    public string SWW { get; set; }
    public string SalPackMsr { get; set; }
    public double SalesUnitLength { get; set; }
    public double SalesUnitWidth { get; set; }
    public double SalesUnitHeight { get; set; }
    public double SalesUnitVolume { get; set; }
    public double SalesUnitWeight { get; set; }
    public string PurPackMsr { get; set; }
    public double PurchaseUnitLength { get; set; }
    public double PurchaseUnitWidth { get; set; }
    public double PurchaseUnitHeight { get; set; }
    public double PurchaseUnitVolume { get; set; }
    public double PurchaseUnitWeight { get; set; }
    public double PackagingSalesUnitLength { get; set; }
    public double PackagingSalesUnitWidth { get; set; }
    public double PackagingSalesUnitHeight { get; set; }
    public double PackagingSalesUnitVolume { get; set; }
    public double PackagingSalesUnitWeight { get; set; }
    public double PackagingPurchaseUnitLength { get; set; }
    public double PackagingPurchaseUnitWidth { get; set; }
    public double PackagingPurchaseUnitHeight { get; set; }
    public double PackagingPurchaseUnitVolume { get; set; }
    public double PackagingPurchaseUnitWeight { get; set; }
    public object Userfields { get; set; }
    public object Translations { get; set; }
    #region International
    public int Series { get; set; } = -1;
    public int ItemType { get; set; } = -1;
    public int Frozen { get; set; } = -1;
    public int Valid { get; set; } = -1;
    public int ItemsGroupCode { get; set; } = -1;
    public int Manufacturer { get; set; } = -2;  // numerischer SAP-Wert für Manufacturer "Leer"
    public int InventoryItem { get; set; } = -1;    // tNO, tYES
    public int SalesItem { get; set; } = -1;    // tNO, tYES
    public int PurchaseItem { get; set; } = -1;    // tNO, tYES
    public int IsPhantom { get; set; } = -1;    // tNO = 0, tYES = 1, tULT_KIT = -1
    public int ProcurementMethod { get; set; } = -1;    // itmGBuy, itmGMake;
    public int ManageSerialNumbers { get; set; } = -1;    // tNO, tYES
    public int ManageBatchNumbers { get; set; } = -1;    // tNO, tYES
    public int SRIAndBatchManageMethod { get; set; } = -1;    // bomm_None, bomm_OnEveryTransaction, bomm_OnCreationOnly, bomm_OnReleaseOnly
    public int IssueMethod { get; set; } = -1;    // imBackflush, imManual 
    public int ShipType { get; set; } = -1;    // physShipTypeItemDefault, physShipTypeMixed, physShipTypeOversized, physShipTypeSortable1, physShipTypeSortable2, physShipTypeUnsortable
    public int UoMGroupEntry { get; set; } = -1;    // UoM Group definition in SAP -> Item -> Define Units of Measurement
    public int DefaultPurchasingUoMEntry { get; set; } = -1; // UoM Group definition in SAP -> Item -> Define Units of Measurement
    public int DefaultSalesUoMEntry { get; set; } = -1;// UoM Group definition in SAP -> Item -> Define Units of Measurement
    public int InventoryUoMEntry { get; set; } = -1;    // UoM Group definition in SAP -> Item -> Define Units of Measurement
    public int CostAccountingMethod { get; set; } = -1;// bis SAP 2005B
    public int ComponentWarehouse { get; set; } = -1;    // bis SAP 2005B
    public int CustomsGroupCode { get; set; } = 1;     // bis SAP 2005B
    public int SalesLengthUnit { get; set; } = -1;     // bis SAP 2005B
    public int SalesWidthUnit { get; set; } = -1;     // bis SAP 2005B
    public int SalesHeightUnit { get; set; } = -1;     // bis SAP 2005B
    public int SalesVolumeUnit { get; set; } = -1;     // bis SAP 2005B
    public int SalesWeightUnit { get; set; } = -1;     // bis SAP 2005B
    public int PurchaseLengthUnit { get; set; } = -1;     // bis SAP 2005B
    public int PurchaseWidthUnit { get; set; } = -1;     // bis SAP 2005B
    public int PurchaseHeightUnit { get; set; } = -1;     // bis SAP 2005B
    public int PurchaseVolumeUnit { get; set; } = -1;     // bis SAP 2005B
    public int PurchaseWeightUnit { get; set; } = -1;     // bis SAP 2005B
    public int SalPackUn { get; set; } = -1;     // bis SAP 2005B
    public int PackagingSalesLengthUnit { get; set; } = -1;     // bis SAP 2005B
    public int PackagingSalesWidthUnit { get; set; } = -1;     // bis SAP 2005B
    public int PackagingSalesHeightUnit { get; set; } = -1;     // bis SAP 2005B
    public int PackagingSalesVolumeUnit { get; set; } = -1;     // bis SAP 2005B
    public int PackagingSalesWeightUnit { get; set; } = -1;     // bis SAP 2005B
    public int PurPackUn { get; set; } = -1;     // bis SAP 2005B
    public int PackagingPurchaseLengthUnit { get; set; } = -1;     // bis SAP 2005B
    public int PackagingPurchaseWidthUnit { get; set; } = -1;     // bis SAP 2005B
    public int PackagingPurchaseHeightUnit { get; set; } = -1;     // bis SAP 2005B
    public int PackagingPurchaseVolumeUnit { get; set; } = -1;     // bis SAP 2005B
    public int PackagingPurchaseWeightUnit { get; set; } = -1;     // bis SAP 2005B
    public int PlanningSystem { get; set; } = -1;     // bis SAP 2005B
    public int ManageStockByWarehouse { get; set; } = -1;     // bis SAP 2005B
    public int LeadTime { get; set; } = -1;     // bis SAP 2005B
    public int ToleranceDays { get; set; } = -1;     // bis SAP 2005B
    public double OrderMultiple { get; set; } = -1;     // bis SAP 2005B
    public double MinOrderQuantity { get; set; } = -1;     // bis SAP 2005B
                                                           #endregion
    public static ItemUpsertCommand Create()
        => new ItemUpsertCommand()
        {
        };
}

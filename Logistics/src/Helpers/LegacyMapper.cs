/*
 * Converts transfer objects for profiles, items, batches, serial numbers, picklists, goods
 * receipts, counting lists, warehouses, user configurations, packages and stock transfers into
 * their Ext counterparts. Each overload of Map is chosen by its parameter type, and every object
 * it builds receives the injected translator in its constructor. List overloads either loop and
 * copy fields inline, or hand each element to the matching single-item overload, as the package
 * and counting-line lists do. Besides one-to-one copies, a few methods derive values: yes/no
 * flags, a default delivery setting, zero for missing quantities, and per-setting JSON parsing
 * that skips entries which fail. The translator is the only shared state, so calls can come in any
 * order.
 */
using banditoth.MAUI.Multilanguage.Interfaces;
using PrineVia.Core;
using PrineVia.Global;
using Logistics.Models;
using Newtonsoft.Json;
using System.Collections.ObjectModel;
using ComplexShippingAddress = PrineVia.Core.ComplexShippingAddress;
using OrderItemDto = PrineVia.Core.OrderItemDto;
using PicklistDto = PrineVia.Core.PicklistDto;
using PicklistItemDetailDto = PrineVia.Core.PicklistItemDetailDto;

namespace Logistics.Helpers;

/// <summary>
/// Holds nothing but the translator, so one instance can serve any number of mapping calls. Every
/// call builds its top-level results with new, so they are never shared between calls.
/// </summary>
public class LegacyMapper
{
    /// <summary>
    /// Set once in the constructor and passed to the constructor of every Ext object created here,
    /// including nested ones such as transactions and company policies, so all results share this
    /// one instance.
    /// </summary>
    private readonly ITranslator _translator;

    public LegacyMapper(ITranslator translator)
    {
        _translator = translator;
    }

    
     /// <summary>
     /// Copies the ten name and address fields one to one. Nothing is derived or defaulted, so a
     /// null field in src stays null in the result.
     /// </summary>
     internal  ProfileDetailDtoExt Map(ProfileDetailDto src) {
        return new ProfileDetailDtoExt(_translator) {
            PublicId =src.PublicId,
            NikName =src.NikName,
            FirstName =src.FirstName,
            LastName =src.LastName,
            Street1 =src.Street1,
            Street2 =src.Street2,
            Zip =src.Zip,
            City =src.City,
            Region =src.Region,
            Country =src.Country
        };
    }

     /// <summary>
     /// The only list overload here that returns an ObservableCollection, which raises change
     /// notifications when items are added or removed later. The list is walked directly, so src
     /// must not be null.
     /// </summary>
     internal  ObservableCollection<ItemListExtDto> Map(List<ItemListDto> src) {
        var dest = new ObservableCollection<ItemListExtDto>();
        foreach (var item in src)
        {
            // Items are added in source order, so Ordinal and position in the collection stay
            // consistent with the input.
            dest.Add(new ItemListExtDto(_translator)
            {
                Barcode =item.Barcode, ExtendedInfo =item.ExtendedInfo, FirmCode =item.FirmCode, FirmName =item.FirmName, InventoryItem =item.InventoryItem, ItemCode =item.ItemCode, ItemName =item.ItemName, ItmsGrpCod =item.ItmsGrpCod, ItmsGrpNam =item.ItmsGrpNam, Ordinal =item.Ordinal, SWW =item.SWW, OnHand =item.OnHand, Unit =item.Unit
            });
        }

        return dest;
    }

     /// <summary>
     /// Copies the item's scalar fields, with SWW landing in Sww. It then rebuilds four child
     /// collections: transactions, batches, serial numbers and available-to-promise entries.
     /// </summary>
     internal  ItemDetailExtDto Map(ItemDetailDto src)
    {
        var res = new ItemDetailExtDto(_translator)
        {
            ItemCode = src.ItemCode, ItemName = src.ItemName, Barcode = src.Barcode, Sww = src.SWW, ItmsGrpCod = src.ItmsGrpCod, ItmsGrpNam = src.ItmsGrpNam, FirmCode = src.FirmCode, FirmName = src.FirmName, InventoryItem = src.InventoryItem, UserText = src.UserText, CountingUnit = src.CountingUnit, Unit = src.Unit, ToleranDay = src.ToleranDay, LeadTime = src.LeadTime, MaxStock = src.MaxStock, MinStock = src.MinStock, 
            IsAvailable = src.IsAvailable, OnOrder = src.OnOrder, IsCommited = src.IsCommited, OnHand = src.OnHand, MeGroup = src.MeGroup, MeGroupName = src.MeGroupName, InvntItem = src.InvntItem, SellItem = src.SellItem, PrchseItem = src.PrchseItem, VatCode = src.VatCode, VatRate = src.VatRate, HasBinLocation = src.HasBinLocation, MinOrderQuantity = src.MinOrderQuantity, PrefSupplier = src.PrefSupplier, Inventories = src.Inventories, DefaultBinAbs = src.DefaultBinAbs, DefaultBinCode = src.DefaultBinCode, ManagementMethod = src.ManagementMethod
            
        };
        
        // Each child collection is replaced by a new list before it is filled. A null collection
        // in src therefore yields an empty list, never null, and callers can enumerate without
        // checking.
        res.Transactions = new List<ItemTransactionExtDto>();
        if (src.Transactions != null)
        {
            foreach (var transaction in src.Transactions)
            {
                res.Transactions.Add(new ItemTransactionExtDto(_translator)
                {
                    DocNum = transaction.DocNum, DocDate = transaction.DocDate, DocTypeName = transaction.DocTypeName, TransactionType =transaction.TransactionType, InQty = transaction.InQty, OutQty = transaction.OutQty, Price = transaction.Price
                });
            }
        }

        // Batches get the same null-to-empty handling. Only the six summary fields are copied
        // here; the full batch record comes from the ItemBatchNumberDetail overloads.
        res.BatchNumbers = new List<ItemBatchNumberExtDto>();
        if (src.BatchNumbers != null)
        {
            foreach (var batchNumber in src.BatchNumbers)
            {
                res.BatchNumbers.Add(new ItemBatchNumberExtDto(_translator)
                {
                    BatchNumber = batchNumber.BatchNumber, Quantity = batchNumber.Quantity, CommittedQuantity = batchNumber.CommittedQuantity, ExpirationDate = batchNumber.ExpirationDate, Warehouse = batchNumber.Warehouse, Status = batchNumber.Status
                });
            }
        }

        // Serial numbers keep the five summary fields, the same shape the list overload for
        // ItemSerialNumberDetail produces.
        res.SerialNumbers = new List<ItemSerialNumberExtDto>();
        if (src.SerialNumbers != null)
        {
            foreach (var serialNumber in src.SerialNumbers)
            {
                res.SerialNumbers.Add(new ItemSerialNumberExtDto(_translator)
                {
                    SerialNumber = serialNumber.SerialNumber, ManufacturerSerialNumber = serialNumber.ManufacturerSerialNumber, ManufacturDate = serialNumber.ManufacturDate, Warehouse = serialNumber.Warehouse, Status = serialNumber.Status
                });
            }
        }

        // Available-to-promise entries are mapped only for item details. The goods-receipt item
        // detail overload further down has no such collection.
        res.AvailableToPromises = new List<ItemAtrExtDto>();
        if (src.AvailableToPromises != null)
        {
            foreach (var availableToPromise in src.AvailableToPromises)
            {
                res.AvailableToPromises.Add(new ItemAtrExtDto(_translator)
                {
                  AvailableToPromiseType =availableToPromise.AvailableToPromiseType, 
                  DocDueDate = availableToPromise.DocDueDate, 
                  CardCode =availableToPromise.CardCode, 
                  CardName =availableToPromise.CardName, 
                  Quantity =availableToPromise.Quantity
                });
            }
        }
        
        
        return res;
    }

     /// <summary>
     /// Single-batch detail copies fourteen fields, including AvailableQuantity and Notes, which
     /// the summary batch objects inside an item detail lack.
     /// </summary>
     internal  ItemBatchNumberDetailExtDto Map(ItemBatchNumberDetail src)
    {
        return new ItemBatchNumberDetailExtDto(_translator) { ItemCode = src.ItemCode, ItemName = src.ItemName, BatchNumber = src.BatchNumber, Quantity = src.Quantity, CommittedQuantity = src.CommittedQuantity, ExpirationDate = src.ExpirationDate, Warehouse = src.Warehouse, Status = src.Status, ManufacturerSerial = src.ManufacturerSerial, LotNumber = src.LotNumber, 
            ManufacturDate = src.ManufacturDate, InDate = src.InDate, Notes = src.Notes, AvailableQuantity = src.AvailableQuantity };
    }

    /// <summary>
    /// Produces the short serial-number shape with five fields, so ItemCode, ItemName, LotNumber,
    /// dates and notes from the source are not carried over. Use the single-item overload below
    /// when the full detail is needed. src must not be null.
    /// </summary>
    public List<ItemSerialNumberExtDto> Map(List<ItemSerialNumberDetail> src)
    {
        var res =new  List<ItemSerialNumberExtDto>();
        foreach (var item in src)
        {
            
            res.Add(new ItemSerialNumberExtDto( _translator){SerialNumber = item.SerialNumber, ManufacturerSerialNumber = item.ManufacturerSerialNumber, ManufacturDate = item.ManufacturDate, Warehouse = item.Warehouse, Status = item.Status});
        }

        return res;
    }
    
    /// <summary>
    /// Full serial detail, adding item identity, lot, entry, expiry and guarantee dates on top of
    /// the five summary fields.
    /// </summary>
    internal ItemSerialNumberDetailExtDto Map(ItemSerialNumberDetail src) {
        return new ItemSerialNumberDetailExtDto(_translator) { ItemCode = src.ItemCode, ItemName = src.ItemName, 
            SerialNumber = src.SerialNumber, ManufacturerSerialNumber = src.ManufacturerSerialNumber, ManufacturDate = src.ManufacturDate, Warehouse = src.Warehouse, Status = src.Status, 
            LotNumber = src.LotNumber, InDate = src.InDate, ExpirationDate = src.ExpirationDate, GuaranteeStart = src.GuaranteeStart, GuaranteeEnd = src.GuaranteeEnd, Notes = src.Notes };
    }

     /// <summary>
     /// Header rows for picklists are copied one to one, in source order. The detail overload adds
     /// address, transport and comment fields plus a default for partial delivery.
     /// </summary>
     internal List<PicklistExtDto> Map(List<PicklistDto> src)
    {
        var dest = new List<PicklistExtDto>();
        foreach (var item in src)
        {
            dest.Add(new PicklistExtDto(_translator)
            {
                ObjType = item.ObjType, DocEntry = item.DocEntry, DocNum = item.DocNum, DocDate = item.DocDate, DocDueDate = item.DocDueDate, Reference = item.Reference, CardCode = item.CardCode, CardName = item.CardName, DocTotal = item.DocTotal, PartialDelivery = item.PartialDelivery, IsComplete = item.IsComplete, Address2 = item.Address2, ShipToCode = item.ShipToCode, DraftEntry = item.DraftEntry
            });
        }

        return dest;
    }

    public IEnumerable<PickingListExtDto> Map(List<PickingListDto> src)
    {
        var dest = new List<PickingListExtDto>();
        foreach (var item in src)
        {
            dest.Add(new PickingListExtDto(_translator)
                { PicklistEntry = item.PicklistEntry, Name = item.Name, PickDate = item.PickDate, Progress = Convert.ToDouble(item.Progress) }
            );
        }

        return dest;
    }

     /// <summary>
     /// PartialDeliveryAllowed is the only value with a default here. A null source value becomes
     /// "Y", while any other value, such as "N", is kept as it is.
     /// </summary>
     internal  PicklistDetailExtDto Map(PicklistDetailDto src) {
        return new PicklistDetailExtDto(_translator){ ObjType = src.ObjType, DocEntry = src.DocEntry, DocNum = src.DocNum, DocDate = src.DocDate, DocDueDate = src.DocDueDate, Reference = src.Reference, CardCode = src.CardCode, CardName = src.CardName, DocTotal = src.DocTotal, PartialDelivery = src.PartialDelivery, 
            PartialDeliveryAllowed = src.PartialDeliveryAllowed ?? "Y", IsComplete = src.IsComplete, Address2 = src.Address2, ShipToCode = src.ShipToCode, DraftEntry = src.DraftEntry, PicklistEntry = src.PicklistEntry, Address = src.Address, TransportCode = src.TransportCode, 
            TransportName = src.TransportName, Comments = src.Comments, OwnerName = src.OwnerName, DefaultPackageType = src.DefaultPackageType, AdditionalComment = src.AdditionalComment };
    }

     /// <summary>
     /// Takes the same source type as the OrderItemDto overload below. It needs its own name
     /// because C# cannot overload methods on return type alone. It additionally copies
     /// PicklistEntry, and a null src yields an empty list instead of an error.
     /// </summary>
     internal List<PicklistItemExtDto> Map2Picklist(List<OrderItemDto> src) {
        var dest = new List<PicklistItemExtDto>();
        if(src == null)
            return dest;
        foreach (var item in src)
        {    
            dest.Add(new PicklistItemExtDto(_translator){ VisOrder = item.VisOrder, PosNumber = item.PosNumber, Description = item.Description, PriceNet = item.PriceNet, Currency = item.Currency, MeasureUnit = item.MeasureUnit, PriceInclVat = item.PriceInclVat, PriceNetPerQuantity = item.PriceNetPerQuantity, 
               ItemCode = item.ItemCode,  ItemName = item.ItemName, ExtendedInfo = item.ExtendedInfo,  Quantity = item.Quantity, QuantityPiece = item.QuantityPiece, Warehouse = item.Warehouse, WarehouseName = item.WarehouseName, Barcode = item.Barcode, LineRef = item.LineRef, ItemRef = item.ItemRef, 
                       Stm1 = item.Stm1, Stm1Code = item.Stm1Code, BinCode = item.BinCode, BinAbs = item.BinAbs, DistNumber = item.DistNumber, TreeType = item.TreeType, PartialDelivery = item.PartialDelivery, DocEntry = item.DocEntry, DraftEntry = item.DraftEntry, PicklistEntry = item.PicklistEntry, 
                       DraftPosNumber = item.DraftPosNumber, ManagementMethod = item.ManagementMethod
            });
        }

        return dest;
    }

     /// <summary>
     /// Quantity, DeliveredQty, CountedQty and OrderedQty are nullable in the source and collapse
     /// to 0 when missing. For example, Quantity null and DeliveredQty 3 become 0 and 3. Every
     /// other field is copied as it is.
     /// </summary>
     internal  PicklistItemDetailExtDto Map(PicklistItemDetailDto src)
    {
        return new PicklistItemDetailExtDto(_translator)
        {
            ObjType = src.ObjType, DocEntry = src.DocEntry, DocNum = src.DocNum, PosNumber = src.PosNumber, Quantity = src.Quantity.GetValueOrDefault(), DeliveredQty = src.DeliveredQty.GetValueOrDefault(),CountedQty = src.CountedQty.GetValueOrDefault(), OrderedQty = src.OrderedQty.GetValueOrDefault(), Warehouse = src.Warehouse, WarehouseName = src.WarehouseName, BinCode = src.BinCode, BinAbs = src.BinAbs, DistNumber = src.DistNumber, MeasureUnit = src.MeasureUnit, MeasureUnitCode = src.MeasureUnitCode, DraftEntry = src.DraftEntry, DraftPosNumber = src.DraftPosNumber, BinPosNumber = src.BinPosNumber, PickRemarks = src.PickRemarks, IsBaseUnit = src.IsBaseUnit, MeGroup = src.MeGroup, MeGroupName = src.MeGroupName, InvntItem = src.InvntItem, SellItem = src.SellItem, PrchseItem = src.PrchseItem, VatCode = src.VatCode, VatRate = src.VatRate, HasBinLocation = src.HasBinLocation, MinOrderQuantity = src.MinOrderQuantity, PrefSupplier = src.PrefSupplier, OnHand = src.OnHand, IsCommited = src.IsCommited, OnOrder = src.OnOrder, IsAvailable = src.IsAvailable, MinStock = src.MinStock, MaxStock = src.MaxStock, LeadTime = src.LeadTime, ToleranDay = src.ToleranDay, Inventories = src.Inventories, Unit = src.Unit, CountingUnit = src.CountingUnit, UserText = src.UserText, ItemCode = src.ItemCode, ItemName = src.ItemName, ExtendedInfo = src.ExtendedInfo, Barcode = src.Barcode, ItmsGrpCod = src.ItmsGrpCod, ItmsGrpNam = src.ItmsGrpNam, Sww = src.SWW, FirmCode = src.FirmCode, FirmName = src.FirmName, InventoryItem = src.InventoryItem, Ordinal = src.Ordinal, PackageNum = src.PackageNum, ManagementMethod = src.ManagementMethod, PicklistEntry = src.PicklistEntry, GS1Relevance = src.GS1Relevance, ItemImageUrl = src.ItemImageUrl    
        };
    }

     /// <summary>
     /// Goods receipt headers carry eleven fields, fewer than picklist headers: there is no
     /// completion flag, address or ship-to code. src must not be null.
     /// </summary>
     internal List<GoodsReceiptExtDto> Map(List<GoodsReceiptDto> src)
    {
        var dest = new List<GoodsReceiptExtDto>();
        foreach (var item in src)
        {
            dest.Add(new GoodsReceiptExtDto(_translator)
            {
                ObjType = item.ObjType, DocEntry = item.DocEntry, DocNum = item.DocNum, DocDate = item.DocDate, DocDueDate = item.DocDueDate, Reference = item.Reference, CardCode = item.CardCode, CardName = item.CardName, DocTotal = item.DocTotal, PartialDelivery = item.PartialDelivery, DraftEntry = item.DraftEntry });
        }

        return dest;
    }

     /// <summary>
     /// The detail adds ship-to address, transport and comments to the header fields. The property
     /// name ShipToAdress is used as it stands on both types.
     /// </summary>
     internal  GoodsReceiptDetailExtDto Map(GoodsReceiptsDetailDto src) {
        return new GoodsReceiptDetailExtDto(_translator){ ObjType = src.ObjType, DocEntry =src.DocEntry, DocNum =src.DocNum, DocDate =src.DocDate, DocDueDate =src.DocDueDate, Reference =src.Reference, CardCode =src.CardCode, CardName =src.CardName, DocTotal =src.DocTotal, PartialDelivery =src.PartialDelivery, DraftEntry =src.DraftEntry, ShipToAdress =src.ShipToAdress, TransportCode =src.TransportCode, TransportName =src.TransportName, Comments =src.Comments };
    }

     /// <summary>
     /// Same copy as Map2Picklist but into OrderItemExtDto, without PicklistEntry. A null src
     /// returns an empty list.
     /// </summary>
     internal List<OrderItemExtDto> Map(List<OrderItemDto> src) {
        var dest = new List<OrderItemExtDto>();
        if(src == null)
            return dest;
        foreach (var item in src)
        {
            dest.Add(new OrderItemExtDto(_translator){ VisOrder = item.VisOrder, PosNumber = item.PosNumber, Description = item.Description, PriceNet = item.PriceNet, Currency = item.Currency, MeasureUnit = item.MeasureUnit, PriceInclVat = item.PriceInclVat, PriceNetPerQuantity = item.PriceNetPerQuantity, 
               ItemCode = item.ItemCode,  ItemName = item.ItemName, ExtendedInfo = item.ExtendedInfo,  Quantity = item.Quantity, QuantityPiece = item.QuantityPiece, Warehouse = item.Warehouse, WarehouseName = item.WarehouseName, Barcode = item.Barcode, LineRef = item.LineRef, ItemRef = item.ItemRef, 
                       Stm1 = item.Stm1, Stm1Code = item.Stm1Code, BinCode = item.BinCode, BinAbs = item.BinAbs, DistNumber = item.DistNumber, TreeType = item.TreeType, PartialDelivery = item.PartialDelivery, DocEntry = item.DocEntry, DraftEntry = item.DraftEntry, DraftPosNumber = item.DraftPosNumber, ManagementMethod = item.ManagementMethod
            });
        }

        return dest;
    }
     
     /// <summary>
     /// Only Quantity is collapsed with GetValueOrDefault. CountedQty, DeliveredQty and OrderedQty
     /// are assigned directly, unlike in the picklist item detail overload, which turns all four
     /// into 0 when missing.
     /// </summary>
     internal GoodsReceiptsItemDetailExtDto Map(GoodsReceiptsItemDetailDto src)
     {
         var res = new GoodsReceiptsItemDetailExtDto(_translator){ ObjType = src.ObjType, DocEntry =src.DocEntry, DocNum =src.DocNum, PosNumber =src.PosNumber, Quantity =src.Quantity.GetValueOrDefault(),CountedQty =src.CountedQty, DeliveredQty =src.DeliveredQty, OrderedQty =src.OrderedQty, Warehouse =src.Warehouse, WarehouseName =src.WarehouseName, BinCode =src.BinCode, BinAbs =src.BinAbs, DistNumber =src.DistNumber, MeasureUnit =src.MeasureUnit, MeasureUnitCode =src.MeasureUnitCode, DraftEntry =src.DraftEntry, DraftPosNumber =src.DraftPosNumber, BinPosNumber =src.BinPosNumber, MeGroup =src.MeGroup, MeGroupName =src.MeGroupName, InvntItem =src.InvntItem, SellItem =src.SellItem, PrchseItem =src.PrchseItem, VatCode =src.VatCode, VatRate =src.VatRate, HasBinLocation =src.HasBinLocation, MinOrderQuantity =src.MinOrderQuantity, PrefSupplier =src.PrefSupplier, OnHand =src.OnHand, IsCommited =src.IsCommited, OnOrder =src.OnOrder, IsAvailable =src.IsAvailable, MinStock =src.MinStock, MaxStock =src.MaxStock, LeadTime =src.LeadTime, ToleranDay =src.ToleranDay, Inventories =src.Inventories, Unit =src.Unit, CountingUnit =src.CountingUnit, UserText =src.UserText, ItemCode =src.ItemCode, ItemName =src.ItemName, ExtendedInfo =src.ExtendedInfo, Barcode =src.Barcode, ItmsGrpCod =src.ItmsGrpCod, ItmsGrpNam =src.ItmsGrpNam, Sww =src.SWW, FirmCode =src.FirmCode, FirmName =src.FirmName, InventoryItem =src.InventoryItem, PickRemarks =src.PickRemarks, IsBaseUnit =src.IsBaseUnit, ManagementMethod =src.ManagementMethod, GS1Relevance =src.GS1Relevance
         };
         
         
         // The three child collections follow the same null-to-empty rebuild as the item detail
         // overload, so they are never null. There is no available-to-promise list on this type.
         res.Transactions = new List<ItemTransactionExtDto>();
         if (src.Transactions != null)
         {
             foreach (var transaction in src.Transactions)
             {
                 res.Transactions.Add(new ItemTransactionExtDto(_translator)
                 {
                     DocNum = transaction.DocNum, DocDate = transaction.DocDate, DocTypeName = transaction.DocTypeName, TransactionType =transaction.TransactionType, InQty = transaction.InQty, OutQty = transaction.OutQty, Price = transaction.Price
                 });
             }
         }

         res.BatchNumbers = new List<ItemBatchNumberExtDto>();
         if (src.BatchNumbers != null)
         {
             foreach (var batchNumber in src.BatchNumbers)
             {
                 res.BatchNumbers.Add(new ItemBatchNumberExtDto(_translator)
                 {
                     BatchNumber = batchNumber.BatchNumber, Quantity = batchNumber.Quantity, CommittedQuantity = batchNumber.CommittedQuantity, ExpirationDate = batchNumber.ExpirationDate, Warehouse = batchNumber.Warehouse, Status = batchNumber.Status
                 });
             }
         }

         res.SerialNumbers = new List<ItemSerialNumberExtDto>();
         if (src.SerialNumbers != null)
         {
             foreach (var serialNumber in src.SerialNumbers)
             {
                 res.SerialNumbers.Add(new ItemSerialNumberExtDto(_translator)
                 {
                     SerialNumber = serialNumber.SerialNumber, ManufacturerSerialNumber = serialNumber.ManufacturerSerialNumber, ManufacturDate = serialNumber.ManufacturDate, Warehouse = serialNumber.Warehouse, Status = serialNumber.Status
                 });
             }
         }

         return res;
     }

     /// <summary>
     /// Header rows for counting lists are copied in source order. The detail overload adds status,
     /// count totals, counters and warehouse.
     /// </summary>
     public List<CountingListExtDto> Map(List<CountingListDto> src)
     {
         var dest = new List<CountingListExtDto>();
         foreach (var item in src)
         {
             dest.Add(new CountingListExtDto(_translator)
             { Id = item.Id, DocNum = item.DocNum, CountDate = item.CountDate, CountTime = item.CountTime, CountType = item.CountType, UpdateTS = item.UpdateTS, IsAdHoc = item.IsAdHoc, Remarks = item.Remarks}
             );
         }

         return dest;
     }


     /// <summary>
     /// Copies count totals, differences and counter assignments one to one, with no derived
     /// values.
     /// </summary>
     public CountingListDetailExtDto Map(CountingListDetailDto src)
     {
         return new CountingListDetailExtDto(_translator)
         {
             Id = src.Id, DocNum = src.DocNum, CountDate = src.CountDate, CountTime = src.CountTime, CountType = src.CountType, UpdateTS = src.UpdateTS, IsAdHoc = src.IsAdHoc, 
                     Status = src.Status, Reference = src.Reference, Remarks = src.Remarks, TeamCount = src.TeamCount, IndvCount = src.IndvCount, DiffQty = src.DiffQty, DiffPercen = src.DiffPercen, Taker1Id = src.Taker1Id, 
                     Taker1Type = src.Taker1Type, Taker1 = src.Taker1, IndividualCountees = src.IndividualCountees, TeamCountees = src.TeamCountees, Warehouse = src.Warehouse, WarehouseName = src.WarehouseName
         };
     }

     /// <summary>
     /// A null sequence gives an empty list. Otherwise Select(Map) binds to the single
     /// CountingLineDto overload below, so each line is mapped exactly as a direct call would map
     /// it.
     /// </summary>
     public List<CountingLineExtDto> Map(IEnumerable<CountingLineDto>? src)
     {
         if(src == null)
             return new List<CountingLineExtDto>();
         return src.Select(Map).ToList();
     }
     
     
     /// <summary>
     /// Copies the line including ConversionFactor and BarCodes. Nothing is computed from Qty,
     /// Counted or the unit fields.
     /// </summary>
     public CountingLineExtDto Map(CountingLineDto item)
     {
         return new CountingLineExtDto(_translator){CounterId = item.CounterId, LineNum = item.LineNum, BinCode = item.BinCode, BinAbs = item.BinAbs, Qty = item.Qty, Counted = item.Counted, ItemCode = item.ItemCode, ItemDesc = item.ItemDesc, ItmsGrpCod = item.ItmsGrpCod, ItmsGrpNam = item.ItmsGrpNam, Treated = item.Treated, Unit = item.Unit, CountingUnit = item.CountingUnit, ConversionFactor = item.ConversionFactor, Warehouse = item.Warehouse, WarehouseName = item.WarehouseName,   BarCodes = item.BarCodes, ManagementMethod = item.ManagementMethod, IsBaseUnit = item.IsBaseUnit, GS1Relevance = item.GS1Relevance};
     }

     /// <summary>
     /// Warehouses keep the default flag and the bin-location flag exactly as they come, in source
     /// order.
     /// </summary>
     public IEnumerable<WarehouseExtDto> Map(List<WarehouseDto> src)
     {
         var dest = new List<WarehouseExtDto>();
         foreach (var warehouseDto in src)
         {
             dest.Add(new WarehouseExtDto(_translator)
             {
                 WhsCode = warehouseDto.WhsCode, WhsName = warehouseDto.WhsName, IsDefault = warehouseDto.IsDefault, HasBinLocation = warehouseDto.HasBinLocation
             });
         }

         return dest;
     }

     /// <summary>
     /// Each entry in src._embedded.settings holds its configuration as a JSON string in
     /// applicationSettings. That string is parsed into a UserConfigurationDto and then copied.
     /// AccountId, UiLanguage, Created and Modified are not set on this path, unlike in the list
     /// overload.
     /// </summary>
     public IEnumerable<UserConfigurationDtoExt> Map(ConfigDto src)
     {
        var dest = new List<UserConfigurationDtoExt>();
        foreach (var item in src._embedded.settings)
        {
            // The try sits inside the loop. A setting whose JSON fails to parse, or whose parsed
            // object or CompanyPolicies is null, is skipped while the remaining settings are still
            // mapped.
            try
            {
                var res = JsonConvert.DeserializeObject<UserConfigurationDto>(item.applicationSettings);
                // Description falls back to SapDatabase when null. The three NavBar colour strings
                // land in the properties ending in Hex.
                dest.Add(new UserConfigurationDtoExt(_translator)
                {
                     TenantId =res.TenantId, 
                     AccountType =res.AccountType, 
                     Stage =res.Stage, 
                     Host =res.Host, 
                     Access =res.Access, 
                     Active =res.Active, 
                     Locked =res.Locked, 
                     Name =res.Name, 
                     Description =res.Description ?? res.SapDatabase, 
                     Subscriptions =res.Subscriptions, 
                     LogoUrl =res.LogoUrl, 
                     SplashUrl =res.SplashUrl, 
                     SapUserName =res.SapUserName, 
                     SapDatabase =res.SapDatabase, 
                    NavBarColorHex = res.NavBarColor, 
                    NavBarTextAccentColorHex = res.NavBarTextAccentColor, 
                    NavBarTextColorHex = res.NavBarTextColor,
                    CompanyPolicies = new CompanyPoliciesExt(_translator)
                    {
                        HideQuantities = res.CompanyPolicies.HideQuantities,
                        PackagingItemAllocation =res.CompanyPolicies.PackagingItemAllocation,
                        ItemScanningCountingEnabled =res.CompanyPolicies.ItemScanningCountingEnabled, ItemScanningPicklistEnabled = res.CompanyPolicies.ItemScanningPicklistEnabled, ItemScanningGoodsReceiptEnabled = res.CompanyPolicies.ItemScanningGoodsReceiptEnabled,BulkScanEnabled =res.CompanyPolicies.BulkScanEnabled,  AdHocInventurEnabled = res.CompanyPolicies.AdHocInventurEnabled, AdHocInventurAddArticleEnabled = res.CompanyPolicies.AdHocInventurAddArticleEnabled,
                        SwitchUnitOfMeasureEnabled =res.CompanyPolicies.SwitchUnitOfMeasureEnabled,ShowTrackingNumber =res.CompanyPolicies.ShowTrackingNumber
                    }

                });
            }
            catch (Exception e)
            {
                // The exception is only written to the console, so the returned list can hold
                // fewer entries than src has settings.
                Console.WriteLine(e);
            }
        }

        return dest;
     }

     /// <summary>
     /// Description falls back to Host here, not to SapDatabase as in the ConfigDto overload. There
     /// is no per-item catch, so an exception on any element, for example a null CompanyPolicies,
     /// leaves the method and no list is returned.
     /// </summary>
     public IEnumerable<UserConfigurationDtoExt> Map(List<UserConfigurationDto> src)
     {
         var dest = new List<UserConfigurationDtoExt>();
         foreach (var item in src)
         {
             // CompanyPolicies is dereferenced once per policy flag, so every element must carry a
             // non-null policies object.
             dest.Add(new UserConfigurationDtoExt(_translator)
             {
                 AccountId = item.AccountId, 
                 TenantId =item.TenantId, 
                 Active =item.Active, 
                 Locked =item.Locked, 
                 AccountType =item.AccountType, 
                 Stage =item.Stage, 
                 UiLanguage =item.UiLanguage, 
                 Name =item.Name, 
                 Description =item.Description ?? item.Host, 
                 Host =item.Host, 
                 Access =item.Access, 
                 Subscriptions =item.Subscriptions, 
                 LogoUrl =item.LogoUrl, 
                 SplashUrl =item.SplashUrl, 
                 Created =item.Created, 
                 Modified =item.Modified, 
                 SapUserName =item.SapUserName, 
                 SapDatabase =item.SapDatabase,
                 NavBarColorHex = item.NavBarColor, 
                 NavBarTextAccentColorHex = item.NavBarTextAccentColor, 
                 NavBarTextColorHex = item.NavBarTextColor,
                 CompanyPolicies = new CompanyPoliciesExt(_translator)
                 {
                     HideQuantities = item.CompanyPolicies.HideQuantities,
                     PackagingItemAllocation =item.CompanyPolicies.PackagingItemAllocation,
                     ItemScanningCountingEnabled =item.CompanyPolicies.ItemScanningCountingEnabled, 
                     ItemScanningPicklistEnabled = item.CompanyPolicies.ItemScanningPicklistEnabled, 
                     ItemScanningGoodsReceiptEnabled = item.CompanyPolicies.ItemScanningGoodsReceiptEnabled,
                     BulkScanEnabled =item.CompanyPolicies.BulkScanEnabled, AdHocInventurEnabled = item.CompanyPolicies.AdHocInventurEnabled, AdHocInventurAddArticleEnabled = item.CompanyPolicies.AdHocInventurAddArticleEnabled,
                     SwitchUnitOfMeasureEnabled =item.CompanyPolicies.SwitchUnitOfMeasureEnabled, ShowTrackingNumber =item.CompanyPolicies.ShowTrackingNumber
                 }
             });
         }

         return dest;
     }


     /// <summary>
     /// The four raw flag strings are kept, and each also yields a bool that is true only for "Y"
     /// or "y" in invariant culture. For example, Express "y" gives IsExpress true, while "N" or
     /// "Yes" give false. Each flag string must be non-null, since Equals is called on it.
     /// </summary>
     public OrderPackageExtDto Map(OrderPackageDto item)
     {
         return new OrderPackageExtDto(_translator){Code = item.Code, DocEntry = item.DocEntry, DraftDocEntry = item.DraftDocEntry, PackageNum = item.PackageNum, PackageType = item.PackageType, PackageTypeName = item.PackageTypeName, ItemCode = item.ItemCode, LineNum = item.LineNum, Weight = item.Weight, WeightUnit = item.WeightUnit, WeightUnitCode = item.WeightUnitCode, Express = item.Express, DangerousGoods = item.DangerousGoods, BulkyGoods = item.BulkyGoods, Certified = item.Certified, TrackingNumber = item.TrackingNumber,
             IsExpress = item.Express.Equals("Y", StringComparison.InvariantCultureIgnoreCase), 
             IsDangerousGoods = item.DangerousGoods.Equals("Y", StringComparison.InvariantCultureIgnoreCase),
             IsBulkyGoods = item.BulkyGoods.Equals("Y", StringComparison.InvariantCultureIgnoreCase),
             IsCertified = item.Certified.Equals("Y", StringComparison.InvariantCultureIgnoreCase)
         };
     }

     /// <summary>
     /// Delegates to the single-package overload, so the flag rules are defined in one place. src
     /// must not be null.
     /// </summary>
     public IEnumerable<OrderPackageExtDto> Map(List<OrderPackageDto> src)
     {
         var dest = new List<OrderPackageExtDto>();
         foreach (var item in src)
         {
             dest.Add(Map(item));
         }

         return dest;
     }

     /// <summary>
     /// Builds the short StrockTransferExtDto shape with seven fields. IsBaseUnit, OnHand,
     /// HasBinLocation and the from/to warehouses are only set by the single-line overload below.
     /// </summary>
     public IEnumerable<StrockTransferExtDto> Map(List<StockTransferItemLine> src)
     {
         var dest = new List<StrockTransferExtDto>();
         foreach (var item in src)
         {
          dest.Add(new StrockTransferExtDto(_translator){DocEntry=item.DocEntry, LineNum = item.LineNum, ItemCode = item.ItemCode, ItemName = item.ItemName, Quantity = item.Quantity, MeasureUnit= item.MeasureUnit, ManagementMethod = item.ManagementMethod});
         }

         return dest;
     }

     /// <summary>
     /// Full stock transfer line, adding base-unit, stock, bin-location and the source and target
     /// warehouse fields to the short shape.
     /// </summary>
     public StockTransferItemLineExtDto Map(StockTransferItemLine item)
     {
         return new StockTransferItemLineExtDto(_translator){DocEntry=item.DocEntry, LineNum = item.LineNum, ItemCode = item.ItemCode, ItemName = item.ItemName, Quantity = item.Quantity, ManagementMethod = item.ManagementMethod, MeasureUnit= item.MeasureUnit, IsBaseUnit= item.IsBaseUnit, OnHand = item.OnHand, 
                 HasBinLocation = item.HasBinLocation,  FromWarehouse = item.FromWarehouse, ToWarehouse = item.ToWarehouse
         };
     }

     /// <summary>
     /// Builds the same fourteen fields as the single ItemBatchNumberDetail overload, but inline
     /// through Select rather than by calling it. A change to one therefore needs the same change
     /// in the other.
     /// </summary>
     public List<ItemBatchNumberDetailExtDto> Map(List<ItemBatchNumberDetail> src)=>  src.Select(batch =>new  ItemBatchNumberDetailExtDto(_translator) { BatchNumber = batch.BatchNumber, Quantity =batch.Quantity,  CommittedQuantity = batch.CommittedQuantity,  AvailableQuantity = batch.AvailableQuantity,  ExpirationDate = batch.ExpirationDate,  ManufacturDate= batch.ManufacturDate,  Warehouse= batch.Warehouse,  Status= batch.Status, 
         ItemCode = batch.ItemCode, ItemName= batch.ItemName, ManufacturerSerial=batch.ManufacturerSerial, LotNumber=batch.LotNumber, Notes=batch.Notes, InDate=batch.InDate}).ToList();
}

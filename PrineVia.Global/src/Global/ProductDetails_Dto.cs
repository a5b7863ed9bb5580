using System;
using System.Collections.Generic;

namespace PrineVia.Global
{
  public class LineItem_Dto
  {
    public int LineNumber { get; set; }
    /// <summary>
    /// Line-Item Action code
    /// </summary>
    public string Code { get; set; }

    public ItemNumber_Dto NumberIdentification { get; set; }

    public List<AdditionalProductId_Dto> OtherAdditionalProductId { get; set; }

    public ItemDescription_Dto Description { get; set; }

    public List<Remark_Dto> Remarks { get; set; }

    public List<ItemDescription_Dto> OtherDescriptions { get; set; }

    public Date_Dto EffectiveDate { get; set; }

    public Date_Dto StartDate { get; set; }

    public Date_Dto EstimatedDeliveryDate { get; set; }

    public Price_Dto Prices { get; set; }

    public Quantity_Dto Quantities { get; set; }

    public PackageIdentificationDetails_Dto PackageIdentifications { get; set; }

    public Reference_Dto OrderNumber { get; set; }

    public TaxDetails_Dto Tax { get; set; }

    public MOA_Dto LineAmountNetto { get; set; }

    public MOA_Dto LineAmountDiscount { get; set; }

    public MOA_Dto LineAmountBrutto { get; set; }

    public MOA_Dto AmountPerUnitNetto { get; set; }

    public List<Measurement_Dto> Measurements { get; set; }

    public Package_Dto Package { get; set; }

    public HierarchyInformation_Dto HierarchyInformation { get; set; }

    public List<CharacteristicInformation_Dto> CharacteristicInformation { get; set; }

    public AdditionalInformation_Dto AdditionalInformation { get; set; }

    /// <summary>
    /// INVOIC
    /// </summary>
    /// <param name="lineRef"></param>
    /// <param name="barcode"></param>
    /// <param name="description"></param>
    /// <param name="qtyInvoiced"></param>
    /// <param name="measurementUnit"></param>
    /// <param name="lineAmountNetto"></param>
    /// <returns></returns>
    public static LineItem_Dto CreateInvoicLine(int lineRef, string barcode, string description,
      decimal? qtyInvoiced, string measurementUnit,
      decimal lineAmountNetto, string orderReferenz, decimal discountAmount = 0m)
    {

      var docLine = new LineItem_Dto(lineRef, null, barcode, description, qtyDespatched: null, null, measurementUnit, null, null);
      if (docLine.Quantities == null)
        docLine.Quantities = new Quantity_Dto();

      docLine.Quantities.InvoicedQuantity = new QuantityDetails_Dto()
      {
        CodeQualifier = "47",//INVOICED
        MeasurementUnitCode = measurementUnit,
        Quantity = qtyInvoiced.Value
      };

      docLine.LineAmountNetto = new MOA_Dto()
      {
        Amount = lineAmountNetto,
        Code = "203"//LINE ITEM (NET AMOUNT)
      };

      if (discountAmount != 0)
        docLine.LineAmountDiscount = new MOA_Dto()
        {
          Amount = discountAmount,
          Code = "131",//LINE ITEM (DISCOUNT AMOUNT)
        };



      if (!string.IsNullOrEmpty(orderReferenz))
        docLine.OrderNumber = Reference_Dto.OrderReferenz(orderReferenz);

      return docLine;
    }


    public static LineItem_Dto CreateOrderSpLine(int lineRef, string barcode, string description, string measurementUnit,
      decimal? qtyDespatched, //qty for supplier (ordered) 21
      decimal? qtyBackordered, //qty for us still expected (21-n) 83
      decimal? qtyRejected, //rejected from supplier (n) 185
      decimal? qtyHardRejected, //discarded 182
      DateTime? estimatedDeliveryDate)
    {
      var docLine = new LineItem_Dto(lineRef, null, barcode, description, qtyDespatched, null, measurementUnit, null, null);

      if (qtyBackordered != null && qtyBackordered > 0)
      {
        if (docLine.Quantities == null)
          docLine.Quantities = new Quantity_Dto();

        docLine.Quantities.BackorderedQuantity = new QuantityDetails_Dto()
        {
          CodeQualifier = "83",//BACKORDERED
          MeasurementUnitCode = measurementUnit,
          Quantity = qtyBackordered.Value
        };
      }

      if (qtyRejected != null && qtyRejected > 0)
      {
        if (docLine.Quantities == null)
          docLine.Quantities = new Quantity_Dto();

        docLine.Quantities.RejectedQuantity = new QuantityDetails_Dto()
        {
          CodeQualifier = "185",
          MeasurementUnitCode = measurementUnit,
          Quantity = qtyRejected.Value
        };
      }

      if (qtyHardRejected != null && qtyHardRejected > 0)
      {
        if (docLine.Quantities == null)
          docLine.Quantities = new Quantity_Dto();

        docLine.Quantities.HardRejectedQuantity = new QuantityDetails_Dto()
        {
          CodeQualifier = "182",
          MeasurementUnitCode = measurementUnit,
          Quantity = qtyHardRejected.Value
        };
      }


      if (estimatedDeliveryDate != null)
        docLine.EstimatedDeliveryDate = new Date_Dto()
        {
          Code = "102",
          Function = 11,//despatch
          Value = estimatedDeliveryDate.Value,
        };

      return docLine;
    }

    public static LineItem_Dto CreatePricatLine(int lineRef, string itemCode, string barcode, string description)
    {
      return new LineItem_Dto(lineRef, itemCode, barcode, description, null, null, null, null, "1");
    }

    public static LineItem_Dto CreateDesadvLine(int lineRef, string barcode, string description,
     decimal? qtyDespatched, string measurementUnit, string buyerItemNumber, string itemCode)
    {

      var docLine = new LineItem_Dto(lineRef, itemCode, barcode, description, qtyDespatched, null, measurementUnit, buyerItemNumber, null);

      return docLine;
    }




    public LineItem_Dto()
    {

    }

    public LineItem_Dto(int lineRef, string itemCode, string barcode,
      string description, decimal? qtyDespatched, decimal? qtyOrdered, string measurementUnit, string buyerItemNumber, string action)
    {
      LineNumber = lineRef;
      

      if (!string.IsNullOrEmpty(action))
        Code = action;

      if (!string.IsNullOrEmpty(itemCode))
      {
        if (OtherAdditionalProductId == null)
          OtherAdditionalProductId = new List<AdditionalProductId_Dto>();

        OtherAdditionalProductId.Add(new AdditionalProductId_Dto()
        {
          ItemTypeIdentification = "SA",
          ItemIdentifier = itemCode,
          ProductIdentifierCode = "5" //Identification by the article number of the supplier
        });
      }

      if (!string.IsNullOrEmpty(buyerItemNumber))
      {
        if (OtherAdditionalProductId == null)
          OtherAdditionalProductId = new List<AdditionalProductId_Dto>();

        OtherAdditionalProductId.Add(new AdditionalProductId_Dto()
        {
          ItemTypeIdentification = "IN",
          ItemIdentifier = buyerItemNumber,
          ProductIdentifierCode = "5" //Identification by the article number of the supplier
        });
      }

      if (!string.IsNullOrEmpty(barcode))
      {
        if (barcode.Length == 12) // UPC A
        {
          NumberIdentification = new ItemNumber_Dto()
          {
            Number = barcode,
            Type = "UP"//U.P.C. code
          };
        }
        else if (barcode.Length == 13) // European Article number (EAN)
        {
          NumberIdentification = new ItemNumber_Dto()
          {
            Number = barcode,
            Type = "EN"//International Article Number (EAN)
          };
        }
        else
        {
          NumberIdentification = new ItemNumber_Dto()
          {
            Number = barcode,
            Type = "SRV"//Identification by the article number of the supplier
          };
        }
      }

      if (!string.IsNullOrEmpty(description))
        Description = new ItemDescription_Dto()
        {
          DescriptionFormatCode = "E",//FREE FORM
          Text = description
        };

      if (qtyOrdered > 0)
      {
        if (Quantities == null)
          Quantities = new Quantity_Dto();

        Quantities.OrderedQuantity = new QuantityDetails_Dto()
        {
          CodeQualifier = "21",//Pre-advised
          MeasurementUnitCode = measurementUnit,
          Quantity = qtyOrdered.Value
        };
      }

       if (qtyDespatched > 0)
      {
        if (Quantities == null)
          Quantities = new Quantity_Dto();

        Quantities.DespatchedQuantity = new QuantityDetails_Dto()
        {
          CodeQualifier = "12",//DESPATCH
          MeasurementUnitCode = measurementUnit,
          Quantity = qtyDespatched.Value
        };
      }
    }


    public void AddItemGroupSupplier(string itemGroup)
    {
      if (OtherAdditionalProductId == null)
        OtherAdditionalProductId = new List<AdditionalProductId_Dto>();

      OtherAdditionalProductId.Add(new AdditionalProductId_Dto()
      {
        ItemTypeIdentification = "GU",
        ItemIdentifier = itemGroup,
        ProductIdentifierCode = "1"
      });
    }

    public void SetProductIngredients(string ingredients)
    {
      if (string.IsNullOrEmpty(ingredients))
        return;

      if (Remarks == null)
        Remarks = new List<Remark_Dto>();

      Remarks.Add(new Remark_Dto()
      {
        CodeQualifier = "BLY",
        Text = ingredients,
        FunctionCode = "1",
      });
    }

    public void SetAllergene(string gluten, string krebstiere, string eier, string fische, string erdnuesse, string soja, string milch, string schalfruit, string sellerie, string senf, string sesam, string sulfite, string lupinien, string weichtiere)
    {

      if (CharacteristicInformation == null)
        CharacteristicInformation = new List<CharacteristicInformation_Dto>();

      var values = new List<CharacteristicValue_Dto>();
      if (gluten == "J")
        values.Add(new CharacteristicValue_Dto()
        {
          CharacteristicCode = "AW",
          ResponsibleAgencyCode = "246", //Pro Carton Section 8.1.2
          Value = "CONTAINS"
        });

      if (krebstiere == "J")
        values.Add(new CharacteristicValue_Dto()
        {
          CharacteristicCode = "AC",
          ResponsibleAgencyCode = "246", //Pro Carton Section 8.1.2
          Value = "CONTAINS"
        });

      if (eier == "J")
        values.Add(new CharacteristicValue_Dto()
        {
          CharacteristicCode = "AE",
          ResponsibleAgencyCode = "246", //Pro Carton Section 8.1.2
          Value = "CONTAINS"
        });

      if (fische == "J")
        values.Add(new CharacteristicValue_Dto()
        {
          CharacteristicCode = "AF",
          ResponsibleAgencyCode = "246", //Pro Carton Section 8.1.2
          Value = "CONTAINS"
        });

      if (erdnuesse == "J")
        values.Add(new CharacteristicValue_Dto()
        {
          CharacteristicCode = "AP",
          ResponsibleAgencyCode = "246", //Pro Carton Section 8.1.2
          Value = "CONTAINS"
        });

      if (soja == "J")
        values.Add(new CharacteristicValue_Dto()
        {
          CharacteristicCode = "AY",
          ResponsibleAgencyCode = "246", //Pro Carton Section 8.1.2
          Value = "CONTAINS"
        });

      if (milch == "J")
        values.Add(new CharacteristicValue_Dto()
        {
          CharacteristicCode = "AM",
          ResponsibleAgencyCode = "246", //Pro Carton Section 8.1.2
          Value = "CONTAINS"
        });

      if (schalfruit == "J")
        values.Add(new CharacteristicValue_Dto()
        {
          CharacteristicCode = "AN",
          ResponsibleAgencyCode = "246", //Pro Carton Section 8.1.2
          Value = "CONTAINS"
        });

      if (sellerie == "J")
        values.Add(new CharacteristicValue_Dto()
        {
          CharacteristicCode = "BC",
          ResponsibleAgencyCode = "246", //Pro Carton Section 8.1.2
          Value = "CONTAINS"
        });

      if (senf == "J")
        values.Add(new CharacteristicValue_Dto()
        {
          CharacteristicCode = "BM",
          ResponsibleAgencyCode = "246", //Pro Carton Section 8.1.2
          Value = "CONTAINS"
        });

      if (sesam == "J")
        values.Add(new CharacteristicValue_Dto()
        {
          CharacteristicCode = "AS",
          ResponsibleAgencyCode = "246", //Pro Carton Section 8.1.2
          Value = "CONTAINS"
        });

      if (sulfite == "J")
        values.Add(new CharacteristicValue_Dto()
        {
          CharacteristicCode = "AU",
          ResponsibleAgencyCode = "246", //Pro Carton Section 8.1.2
          Value = "CONTAINS"
        });

      if (lupinien == "J")
        values.Add(new CharacteristicValue_Dto()
        {
          CharacteristicCode = "NL",
          ResponsibleAgencyCode = "246", //Pro Carton Section 8.1.2
          Value = "CONTAINS"
        });

      if (weichtiere == "J")
        values.Add(new CharacteristicValue_Dto()
        {
          CharacteristicCode = "UM",
          ResponsibleAgencyCode = "246", //Pro Carton Section 8.1.2
          Value = "CONTAINS"
        });

      CharacteristicInformation.Add(new CharacteristicInformation_Dto()
      {
        CharacteristicCode = "ALLERGEN",
        ResponsibleAgencyCode = "246", //Pro Carton Section 8.1.2
        CharacteristicValues = values
      });
    }


    public void SetReferenzValue(string characteristicValue, string unitCode, decimal unitCodeValue)
    {
      if (CharacteristicInformation == null)
        CharacteristicInformation = new List<CharacteristicInformation_Dto>();

      var measurements = new List<Measurement_Dto>()
      {
        new Measurement_Dto()
        {
          PurposeCode = "SV",//Final measurement
          MeasuredAttribute = "X43", //Measurement based on the actual consumer unit
          UnitCode = unitCode,
          Value = unitCodeValue
        }
      };

      var values = new CharacteristicValue_Dto()
      {
        IdentificationCode = "Y30", //The reference quantity is set as a percentage.
        ResponsibleAgencyCode = "9",
        Value = characteristicValue,
        Measurements = measurements
      };

      CharacteristicInformation.Add(new CharacteristicInformation_Dto()
      {
        CharacteristicCode = "FBNUINFO",
        ResponsibleAgencyCode = "246",
        CharacteristicDescription = "1",
        CharacteristicValues = new List<CharacteristicValue_Dto>
        {
          values
        }
      });
    }


    public void SetNutrient(string characteristicValue, string unitCode, decimal unitCodeValue,
      string unitCode2 = null, decimal? unitCodeValue2 = null)
    {
      if (CharacteristicInformation == null)
        CharacteristicInformation = new List<CharacteristicInformation_Dto>();

      var measurements = new List<Measurement_Dto>()
      {
        new Measurement_Dto()
        {
          PurposeCode = "SV",//Final measurement
          MeasuredAttribute = "X45", //Measurement based on the actual content
          MeasurementSignificanceCode = "3",//On a dry matter basis
          UnitCode = unitCode,
          Value = unitCodeValue
        }
      };

      if (!string.IsNullOrEmpty(unitCode2))
      {
        measurements.Add(new Measurement_Dto()
        {
          PurposeCode = "SV",//Final measurement
          MeasuredAttribute = "X45", //Measurement based on the actual content
          MeasurementSignificanceCode = "3",//On a dry matter basis
          UnitCode = unitCode2,
          Value = unitCodeValue2.Value
        });
      }

      var values = new CharacteristicValue_Dto()
      {
        IdentificationCode = "Y31", //Nutrient content per 100g"
        ResponsibleAgencyCode = "9",
        Value = characteristicValue,
        Measurements = measurements
      };

      CharacteristicInformation.Add(new CharacteristicInformation_Dto()
      {
        CharacteristicCode = "NUTRIENT",
        ResponsibleAgencyCode = "9",
        CharacteristicDescription = "1",
        CharacteristicValues = new List<CharacteristicValue_Dto>
        {
          values
        }
      });
    }

    public void SetConsumerUnits(decimal? quantity)
    {
      if (quantity == null)
        return;

      if (Quantities == null)
        Quantities = new Quantity_Dto();

      Quantities.ConsumerUnits = new QuantityDetails_Dto()
      {
        CodeQualifier = "59",//CONSUMER UNIT
        Quantity = quantity.Value
      };
    }

    public void SetNetPrice(decimal price, string priceType, string priceSpecification, string measurementUnit, DateTime? startDate)
    {
      if (Prices == null)
        Prices = new Price_Dto();

      Prices.NetPrice = new PriceDetails_Dto()
      {
        Amount = price,
        Code = "AAA",//CALCULATION NET
        Type = priceType,
        Specification = priceSpecification,
        MeasurementUnitCode = measurementUnit,//packs
      };

      if (startDate != null)
        Prices.NetPrice.StartDate = new Date_Dto()
        {
          Code = "102",
          Function = 194,
          Value = startDate.Value,
        };
    }

    public void SetGrossPrice(decimal price, string priceType, string priceSpecification, string measurementUnit, DateTime? startDate)
    {
      if (Prices == null)
        Prices = new Price_Dto();

      Prices.GrossPrice = new PriceDetails_Dto()
      {
        Amount = price,
        Code = "AAB",//CALCULATION GROSS
        Type = priceType,
        Specification = priceSpecification,
        MeasurementUnitCode = measurementUnit,//packs
      };

      if (startDate != null)
        Prices.GrossPrice.StartDate = new Date_Dto()
        {
          Code = "102",
          Function = 194,
          Value = startDate.Value,
        };

    }


    public void SetTax(decimal rate, decimal taxAmount = 0, decimal taxableAmount = 0)
    {
      Tax = new TaxDetails_Dto()
      {
        Code = "7",//DUTY/TAX/FEE
        TaxType = "VAT",
        Rate = rate,
        Category = "S",//Standard rate
      };
      if (taxAmount != 0)
        Tax.TaxAmount = new MOA_Dto()
        {
          Amount = taxAmount,
          Code = "124",//TAX ALT. AMOUNT IN CONTRACT CURRENCY
        };

      if (taxableAmount != 0)
        Tax.TaxableAmount = new MOA_Dto()
        {
          Amount = taxableAmount,
          Code = "125",//AMOUNT SUBJECT TO CHARGE ALT.CURRENCY
        };

    }

    public void SetDates(DateTime effectiveDate)
    {
      EffectiveDate = new Date_Dto()
      {
        Code = "102",//YYYYMMDD
        Function = 7,//EFFECTIVE
        Value = effectiveDate
      };
    }


    public override string ToString()
    {
      return $"{NumberIdentification?.Number} - {Description?.Text} - {Quantities?.OrderedQuantity?.Quantity}x - {LineAmountBrutto?.Amount}";
    }

    public void SetAmountPerUnitNetto(decimal price)
    {
      AmountPerUnitNetto = new MOA_Dto()
      {
        Amount = price,
        Code = "X33",//AMOUNT PER UNIT EXCL.TAX
      };
    }

    public void AddMeasurement(string purposeCode, string measuredAttribute, string unitCode, decimal value)
    {
      if (Measurements == null)
        Measurements = new List<Measurement_Dto>();
      Measurements.Add(new Measurement_Dto()
      {
        PurposeCode = purposeCode,
        MeasuredAttribute = measuredAttribute,
        UnitCode = unitCode,
        Value = value,
      });
    }

    public void AddPackage(string packageType)
    {
      Package = new Package_Dto()
      {
        PackageType = packageType,
      };
    }

    public void AddHierarchyInformation(string itemCode, string itemType, decimal? quantity)
    {
      HierarchyInformation = new HierarchyInformation_Dto()
      {
        HierarchyObjectCode = "2",//CONSUMER UNIT STRUCTURE
        HierarchicalStructureRelationshipCode = "2",//The item subsequently mentioned belongs to the lines item mentioned before
        ItemIdentifier = itemCode,
        ItemTypeIdentification = itemType,
      };
      if (quantity != null)
        HierarchyInformation.ConsumerUnits = new QuantityDetails_Dto()
        {
          CodeQualifier = "45E", //CONSUMER UNITS InV on DELv in an DELIVERY ORDER
          Quantity = quantity.Value
        };
    }

    public void AddItemDescription(string itemDescription, string agencyCode = null)
    {
      if (OtherDescriptions == null)
        OtherDescriptions = new List<ItemDescription_Dto>();

      OtherDescriptions.Add(new ItemDescription_Dto()
      {
        DescriptionFormatCode = "C",//CODED
        ItemDescriptionCode = itemDescription,
        ItemDescriptionAgencyCode = agencyCode,
      });
    }


    public void CountryOfOrigin(string country, string mnvPlace)
    {
      AdditionalInformation = new AdditionalInformation_Dto()
      {
        CountryCode = country
      };

      if (OtherDescriptions == null)
        OtherDescriptions = new List<ItemDescription_Dto>();

      OtherDescriptions.Add(new ItemDescription_Dto()
      {
        DescriptionFormatCode = "A",
        ItemDescriptionCode = "PROVENANCE",
        ItemDescriptionAgencyCode = "246",
        Text = mnvPlace,
      });
    }



    public void AddBatch(string batch1, string batch2, string batch3, string batch4, string batch5, DateTime? bestBeforeDate)
    {
      PackageIdentifications = new PackageIdentificationDetails_Dto()
      {
        MarkingInstruction = "17",
        GoodsIdentity = new GoodsIdentityNumber_Dto()
        {
          ObjectIdentificationCode = "BX",//Lot number
          ObjectIdentifier = batch1,
          ObjectIdentifier2 = batch2,
          ObjectIdentifier3 = batch3,
          ObjectIdentifier4 = batch4,
          ObjectIdentifier5 = batch5
        }
      };

      if (bestBeforeDate != null)
        PackageIdentifications.BestBeforeDate = Date_Dto.BestBeforeDate(bestBeforeDate.Value);
    }

  }

  public class AdditionalProductId_Dto
  {
    /// <summary>
    /// - 1-Pipe line schemes
    /// - 5-Article number of the vendor
    /// </summary>
    public string ProductIdentifierCode { get; set; }

    /// <summary>
    /// IBAN 4218
    /// - SA: Supplier's article number
    /// - GU: Item group Supplier code
    /// - IN: Buyers article number
    ///
    ///
    /// Eg: 60-0241
    /// </summary>
    public string ItemIdentifier { get; set; }

    /// <summary>
    /// Describes the nature of the identification number of a product or service.
    /// GU - Item group Supllier
    /// IN - Buyer's item number
    /// SA - Supplier's article number
    /// </summary>
    public string ItemTypeIdentification { get; set; }

    public override string ToString() => $"{ProductIdentifierCode} - {ItemIdentifier} - {ItemTypeIdentification}".Trim();
  }

  public class AdditionalInformation_Dto
  {
    public string CountryCode { get; set; }

  }

  public class ItemDescription_Dto
  {
    public string DescriptionFormatCode { get; set; }

    public string ItemCharacteristicCode { get; set; }

    public string ItemDescriptionCode { get; set; }

    public string ItemDescriptionAgencyCode { get; set; }

    public string Text { get; set; }

    public override string ToString() => $"{DescriptionFormatCode} - {ItemCharacteristicCode} - {Text}".Trim();
  }

  /// <summary>
  /// Compsosite Data Element
  /// Price Details
  /// </summary>
  public class Price_Dto
  {
    /// <summary>
    ///	Data Element:5118 Type Qualifier	[Pricing, Type and/or purpose of price, Coded]
    ///	<para>- AAA: Calculation net , Calculation (reflects the net price)</para>
    ///	<para>- AAB: Calculation gross, Calculation (reflects the gross price)</para>
    ///	<para>- AAD: Deal, Indicates that the price is a result of a agreement (deal) with the supplier</para>
    /// </summary>
    public PriceDetails_Dto NetPrice { get; set; }

    public PriceDetails_Dto GrossPrice { get; set; }

    public List<PriceDetails_Dto> OtherPrices { get; set; }

    public override string ToString() => $"NetPrice {NetPrice}".Trim();
  }

  public class Quantity_Dto
  {
    /// <summary>
    /// Order/despatch message
    /// </summary>
    public QuantityDetails_Dto OrderedQuantity { get; set; }
    /// <summary>
    /// Order/despatch message
    /// </summary>
    public QuantityDetails_Dto DespatchedQuantity { get; set; }

    public QuantityDetails_Dto DeliveredQuantity { get; set; }

    public QuantityDetails_Dto BackorderedQuantity { get; set; }

    public QuantityDetails_Dto RejectedQuantity { get; set; }

    public QuantityDetails_Dto HardRejectedQuantity { get; set; }

    public QuantityDetails_Dto InvoicedQuantity { get; set; }


    /// <summary>
    /// ORDERS, DESADV
    /// </summary>
    public QuantityDetails_Dto ConsumerUnits { get; set; }



    public List<QuantityDetails_Dto> OtherQuantity { get; set; }

    public override string ToString() => $"InvoicedQuantity {OrderedQuantity}".Trim();
  }

  /// <summary>
  /// ME01.27. Line item.
  /// </summary>
  public class QuantityDetails_Dto
  {

    /// <summary>
    /// ME01.28-failed -before. Quantity qualifier. Coded.
    /// <para>-12    Despatch, Quantity despatched. -Despatch</para>
    /// <para>-21    Pre-advised, RE-INSTALLED 24.04.15 - Order </para>
    /// </summary>
    public string CodeQualifier { get; set; }

    /// <summary>
    /// ME01.29-failed -before. Quantity.
    /// <para>Eg. 15</para>
    /// </summary>
    public decimal Quantity { get; set; }

    /// <summary>
    /// ME01.32-failed -before. Measurement unit. Coded.
    /// <para>Eg: KGM</para>
    /// </summary>
    public string MeasurementUnitCode { get; set; }

    public override string ToString() => $"{CodeQualifier} {Quantity} {MeasurementUnitCode}".Trim();
  }

  public class Batch_Dto
  {

  }

  public class PriceDetails_Dto
  {
    /// <summary>
    /// ME03.30-failed-before. Monetary amount.
    /// <para>Eg: 1200</para>
    /// </summary>
    public string Code { get; set; }

    /// <summary>
    /// ME03.30-failed-before. Monetary amount.
    /// <para>Eg: 1200</para>
    /// </summary>
    public decimal? Amount { get; set; }

    /// <summary>
    /// ME03.31-failed-before. Price code. Coded.
    ///	<para>- CT: Contract price , Contract price (price is based on a contract and is neither net or gross price)</para>
    /// </summary>
    public string Type { get; set; }

    /// <summary>
    /// ME03.34-failed-before. Price type. Coded.
    /// <para>Eg: 10</para>
    /// </summary>
    public string Specification { get; set; }

    /// <summary>
    /// ME03.33-failed-before. Price per unit.
    /// <para>Eg: 1</para>
    /// </summary>
    public decimal? UnitPriceBasis { get; set; }

    /// <summary>
    /// ME03.32. Measurement unit.
    /// <para>Eg: BG</para>
    /// </summary>
    public string MeasurementUnitCode { get; set; }

    public Date_Dto StartDate { get; set; }
    public override string ToString() => $"{Code} - {Type} - {Amount}".Trim();
  }

  public class TaxDetails_Dto
  {
    /// <summary>
    /// ME 05.6. Duty/tax/fee function code. Coded.
    /// 
    ///   - Code 7
    ///     Source: MIUU (Message implementation version 2.7—Universal
    ///     Use). Name: Duty/tax/fee function code. Age: O New since
    ///     August 2001. Min: 1. Max: 1. Represent.: an1 (000).
    /// 
    ///   - Value Description                  Age 
    ///    7 Duty/tax/fee account detail       O 
    /// 
    ///
    /// 
    /// IBAN 4296
    /// 
    ///   - 7: DUty/tax/fee account detail 
    ///           
    ///        Boundaries
    ///        
    ///          - from detail information
    ///            BGM+220*2++9, detail information
    ///            LIN+1*987654321019*SA, line-item, first item
    ///            MOA+25:29.99, amount, net
    ///            TAX+7+VAT+++:::19+S, tax, local, standard rate
    ///
    ///          - until detail information
    ///            LIN+2*987654321026*SA
    /// 
    /// </summary>
    public string Code { get; set; }//Output segment: TAX “Duty/tax/fee” TAX Field contents: No. 7 Status: M 

    /// <summary>
    /// 5153 Duty/tax/fee type. Type of tax, duty or fee. Coded
    /// The following additional conditions apply:
    ///    ME05.6.VAT(IBAN "IVA");
    /// </summary>
    public string TaxType { get; set; }

    /// <summary>
    /// ME05.7.-failed-before 
    /// 
    /// Duty/tax/fee base amount. Calculation base. A calculation base is a list of supplier defined amounts 
    /// on the invoice message upon which taxes, charges or allowances are calculated. Mostly it is a total 
    /// line item amount on which taxes or charges are calculated. The net of line item amounts which would 
    /// correspond with 'total of line item amounts' in the message summary 
    /// can be used as an example of a calculation base.
    /// </summary>
    public decimal? BasisAmount { get; set; }

    /// <summary>
    /// Tax in percentage terms.
    /// 
    /// ME05.4.-failed-before. Duty/tax/fee category. Duty/tax/fee category, coded.
    ///	
    ///   - Y Exempt from tax , Products or services are defined by tax authorities as not taxable
    ///
    ///   - S Standard rate , Standard rate
    ///
    /// <para>Eg: 19.00</para>
    /// </summary>
    public decimal? Rate { get; set; }

    #region Sub Requlrement

    /// <summary>
    /// This amount is in addition to the line item amount and does not have the same data type and function names as the segment in which it is contained.
    /// Amount excluding taxes and charges except for delivery and insurance costs as reflecting multiplication of the product ordered and its unit price. 
    /// In addition it reflects allowances set against unit prices at line item level.
    /// IBAN 9493
    /// </summary>
    public MOA_Dto TotalLineItemsAmount { get; set; }
    /// <summary>
    /// MOA+124 (ME05.9)
    /// 
    /// This amount is in addition to the line item amount and does not have the same data type and function names as the segment in which it is contained.
    /// 
    /// 
    /// 
    /// Amount subject to charge, taxes excluded.
    /// IBAN 6443
    /// </summary>
    public MOA_Dto TaxAmount { get; set; }

    /// <summary>
    /// MOA+125 (ME05.13)
    /// 
    /// 
    /// Amount subject to charge, taxes excluded.
    /// 
    /// <para>This amount is in addition to the line item amount and does not have the same data type and function names as the segment in which it is contained.</para>
    /// 
    /// <para>Eg..</para>
    /// CMA 12.38
    /// IBAN 5118
    /// </summary>
    public MOA_Dto TaxableAmount { get; set; }
    #endregion
    public override string ToString() => $"{TaxType} - {Rate}% - {TaxAmount?.Amount}".Trim();

    public string Category { get; set; } = "S";
  }

  public class MOA_Dto
  {

    /// <summary>
    /// 124 Tax altern. amount in contract currency. Monetary amount allocated in
    /// accordance with the definition of duty/tax/fee type. The amount is to be stated in
    /// the alternative currency used for invoicing.
    /// 
    /// 
    /// 125 Amount subject to charge, alt.currency.
    /// Alternative amount onwhich duty/tax/fee charges are based.
    /// 
    /// 
    /// 9 Amount due for payment, computationally corrected
    /// IBAN Amount due for payment that is incorrect using mathematical logic. 
    /// This value has been corrected in the original EDI message by computer.
    /// </summary>
    public string Code { get; set; }

    /// <summary>
    /// 5004 Monetary amount. Monetary amount. Example 213.56
    /// The currency of the amount is specified in the structure CUX.
    /// </summary>
    public decimal? Amount { get; set; }

    public override string ToString() => $"{Code} - {Amount}".Trim();
  }

  public class ControlTotal_Dto
  {
    public string Code { get; set; }

    public decimal Value { get; set; }

    public string MeasurementUnit { get; set; }

    public static implicit operator decimal(ControlTotal_Dto total) => total.Value;

    public override string ToString() => $"{Value} {MeasurementUnit}".Trim();
  }


}

/*
 * Plain data classes that XmlSerializer maps to and from elements in the InvoiceDetail namespace;
 * they hold no logic beyond getters and setters over private backing fields. The types nest by
 * reference: a ScheduleLine holds its release info and subcontracting components, a ReleaseInfo
 * holds a ShipNoticeReleaseInfo, which in turn holds a ShipNoticeIDInfo or ShipNoticeReference,
 * and ReferenceDocumentInfo holds a DocumentInfo or DocumentReference. Properties marked
 * XmlAttribute become attributes; the others become child elements. Optional enum attributes come
 * paired with a Specified flag that callers must set to true, or the attribute is left out of the
 * output.
 */
using System;
using System.Xml.Serialization;

namespace PrineVia.CXml.V1_2_031.InvoiceDetail;

/// <summary>
/// Every class here carries XmlRoot as well as XmlType, so each one can also be serialized on its
/// own as a document root with its name as the element name, besides appearing nested inside a
/// parent.
/// </summary>
[Serializable]
[XmlType(AnonymousType = true, Namespace = "http://tempuri.org/InvoiceDetail")]
[XmlRoot(Namespace = "http://tempuri.org/InvoiceDetail", IsNullable = false)]
public class ScheduleLine
{
    private string unitOfMeasureField;
    private ScheduleLineReleaseInfo scheduleLineReleaseInfoField;
    private SubcontractingComponent[] subcontractingComponentField;
    private Extrinsic[] extrinsicField;
    /// <summary>
    /// Quantities and dates are kept as raw strings, so nothing is parsed or checked here; whatever
    /// text is set is written out unchanged, and an unset (null) attribute is left out of the
    /// output.
    /// </summary>
    private string quantityField;
    private string requestedDeliveryDateField;
    private string lineNumberField;
    private string deliveryWindowField;
    private string requestedShipmentDateField;

    public string UnitOfMeasure
    {
        get => unitOfMeasureField;
        set => unitOfMeasureField = value;
    }

    public ScheduleLineReleaseInfo ScheduleLineReleaseInfo
    {
        get => scheduleLineReleaseInfoField;
        set => scheduleLineReleaseInfoField = value;
    }

    /// <summary>
    /// XmlElement on an array writes one SubcontractingComponent element per entry directly inside
    /// ScheduleLine, with no wrapping element; a null or empty array produces no elements, and
    /// reading a document with none leaves the property null.
    /// </summary>
    [XmlElement("SubcontractingComponent")]
    public SubcontractingComponent[] SubcontractingComponent
    {
        get => subcontractingComponentField;
        set => subcontractingComponentField = value;
    }

    [XmlElement("Extrinsic")]
    public Extrinsic[] Extrinsic
    {
        get => extrinsicField;
        set => extrinsicField = value;
    }

    /// <summary>
    /// Attribute names are taken from the property names as written, so renaming one of these
    /// lower-case properties changes the XML attribute name too.
    /// </summary>
    [XmlAttribute] public string quantity
    {
        get => quantityField;
        set => quantityField = value;
    }

    [XmlAttribute] public string requestedDeliveryDate
    {
        get => requestedDeliveryDateField;
        set => requestedDeliveryDateField = value;
    }

    [XmlAttribute] public string lineNumber
    {
        get => lineNumberField;
        set => lineNumberField = value;
    }

    [XmlAttribute] public string deliveryWindow
    {
        get => deliveryWindowField;
        set => deliveryWindowField = value;
    }

    [XmlAttribute] public string requestedShipmentDate
    {
        get => requestedShipmentDateField;
        set => requestedShipmentDateField = value;
    }
}

/// <summary>
/// Nested inside ScheduleLine; it has a UnitOfMeasure child element plus commitment and cumulative
/// quantity attributes.
/// </summary>
[Serializable]
[XmlType(AnonymousType = true, Namespace = "http://tempuri.org/InvoiceDetail")]
[XmlRoot(Namespace = "http://tempuri.org/InvoiceDetail", IsNullable = false)]
public class ScheduleLineReleaseInfo
{
    private string unitOfMeasureField;
    private ScheduleLineReleaseInfoCommitmentCode commitmentCodeField;
    private string cumulativeScheduledQuantityField;

    public string UnitOfMeasure
    {
        get => unitOfMeasureField;
        set => unitOfMeasureField = value;
    }

    /// <summary>
    /// This enum attribute has no Specified partner, so XmlSerializer writes it on every output; if
    /// it was never set, the enum's default value is written.
    /// </summary>
    [XmlAttribute] public ScheduleLineReleaseInfoCommitmentCode commitmentCode
    {
        get => commitmentCodeField;
        set => commitmentCodeField = value;
    }

    [XmlAttribute] public string cumulativeScheduledQuantity
    {
        get => cumulativeScheduledQuantityField;
        set => cumulativeScheduledQuantityField = value;
    }
}

/// <summary>
/// Child elements are written in the order the properties are declared, ComponentID first and Batch
/// last, so reordering the properties changes the element order in the output.
/// </summary>
[Serializable]
[XmlType(AnonymousType = true, Namespace = "http://tempuri.org/InvoiceDetail")]
[XmlRoot(Namespace = "http://tempuri.org/InvoiceDetail", IsNullable = false)]
public class SubcontractingComponent
{
    private string componentIDField;
    private string unitOfMeasureField;
    private Description descriptionField;
    private Product productField;
    private string productRevisionIDField;
    private Batch batchField;
    private string quantityField;
    private string requirementDateField;

    public string ComponentID
    {
        get => componentIDField;
        set => componentIDField = value;
    }

    public string UnitOfMeasure
    {
        get => unitOfMeasureField;
        set => unitOfMeasureField = value;
    }

    public Description Description
    {
        get => descriptionField;
        set => descriptionField = value;
    }

    public Product Product
    {
        get => productField;
        set => productField = value;
    }

    public string ProductRevisionID
    {
        get => productRevisionIDField;
        set => productRevisionIDField = value;
    }

    public Batch Batch
    {
        get => batchField;
        set => batchField = value;
    }

    [XmlAttribute] public string quantity
    {
        get => quantityField;
        set => quantityField = value;
    }

    [XmlAttribute] public string requirementDate
    {
        get => requirementDateField;
        set => requirementDateField = value;
    }
}

/// <summary>
/// Unlike MasterAgreementReference, which points to a DocumentReference, this type carries its own
/// list of IdReference elements.
/// </summary>
[Serializable]
[XmlType(AnonymousType = true, Namespace = "http://tempuri.org/InvoiceDetail")]
[XmlRoot(Namespace = "http://tempuri.org/InvoiceDetail", IsNullable = false)]
public class MasterAgreementIDInfo
{
    private IdReference[] idReferenceField;
    private string agreementIDField;
    private string agreementDateField;
    /// <summary>
    /// agreementTypeField is written only while agreementTypeFieldSpecified is true. When
    /// XmlSerializer reads the attribute, it sets both.
    /// </summary>
    private MasterAgreementIDInfoAgreementType agreementTypeField;
    private bool agreementTypeFieldSpecified;

    [XmlElement("IdReference")]
    public IdReference[] IdReference
    {
        get => idReferenceField;
        set => idReferenceField = value;
    }

    [XmlAttribute] public string agreementID
    {
        get => agreementIDField;
        set => agreementIDField = value;
    }

    [XmlAttribute] public string agreementDate
    {
        get => agreementDateField;
        set => agreementDateField = value;
    }

    [XmlAttribute] public MasterAgreementIDInfoAgreementType agreementType
    {
        get => agreementTypeField;
        set => agreementTypeField = value;
    }

    /// <summary>
    /// XmlIgnore keeps the flag itself out of the XML. XmlSerializer recognizes the
    /// propertyNameSpecified naming pattern and uses it to decide whether agreementType is emitted.
    /// Setting agreementType without setting this flag to true drops the attribute silently.
    /// </summary>
    [XmlIgnore]
    public bool agreementTypeSpecified
    {
        get => agreementTypeFieldSpecified;
        set => agreementTypeFieldSpecified = value;
    }
}

/// <summary>
/// Same attributes and Specified rule as MasterAgreementIDInfo, but it holds a single
/// DocumentReference element instead of an IdReference array.
/// </summary>
[Serializable]
[XmlType(AnonymousType = true, Namespace = "http://tempuri.org/InvoiceDetail")]
[XmlRoot(Namespace = "http://tempuri.org/InvoiceDetail", IsNullable = false)]
public class MasterAgreementReference
{
    private DocumentReference documentReferenceField;
    private string agreementIDField;
    private string agreementDateField;
    private MasterAgreementReferenceAgreementType agreementTypeField;
    private bool agreementTypeFieldSpecified;

    public DocumentReference DocumentReference
    {
        get => documentReferenceField;
        set => documentReferenceField = value;
    }

    [XmlAttribute] public string agreementID
    {
        get => agreementIDField;
        set => agreementIDField = value;
    }

    [XmlAttribute] public string agreementDate
    {
        get => agreementDateField;
        set => agreementDateField = value;
    }

    [XmlAttribute] public MasterAgreementReferenceAgreementType agreementType
    {
        get => agreementTypeField;
        set => agreementTypeField = value;
    }

    [XmlIgnore]
    public bool agreementTypeSpecified
    {
        get => agreementTypeFieldSpecified;
        set => agreementTypeFieldSpecified = value;
    }
}

/// <summary>
/// ItemOutRetail, the ReferenceDocumentInfo list and Priority are optional child elements. Each
/// null one is skipped on output.
/// </summary>
[Serializable]
[XmlType(AnonymousType = true, Namespace = "http://tempuri.org/InvoiceDetail")]
[XmlRoot(Namespace = "http://tempuri.org/InvoiceDetail", IsNullable = false)]
public class ItemOutIndustry
{
    private ItemOutRetail itemOutRetailField;
    private ReferenceDocumentInfo[] referenceDocumentInfoField;
    private Priority priorityField;
    private ItemOutIndustryPlanningType planningTypeField;
    private bool planningTypeFieldSpecified;

    public ItemOutRetail ItemOutRetail
    {
        get => itemOutRetailField;
        set => itemOutRetailField = value;
    }

    [XmlElement("ReferenceDocumentInfo")]
    public ReferenceDocumentInfo[] ReferenceDocumentInfo
    {
        get => referenceDocumentInfoField;
        set => referenceDocumentInfoField = value;
    }

    public Priority Priority
    {
        get => priorityField;
        set => priorityField = value;
    }

    [XmlAttribute] public ItemOutIndustryPlanningType planningType
    {
        get => planningTypeField;
        set => planningTypeField = value;
    }

    /// <summary>
    /// The planningType attribute appears in the output only when this flag is true; the default
    /// false leaves it out, whatever planningType holds.
    /// </summary>
    [XmlIgnore]
    public bool planningTypeSpecified
    {
        get => planningTypeFieldSpecified;
        set => planningTypeFieldSpecified = value;
    }
}

/// <summary>
/// Holds one document reference in one of two forms, plus any number of DateInfo, Contact and
/// Extrinsic elements, with an optional status attribute.
/// </summary>
[Serializable]
[XmlType(AnonymousType = true, Namespace = "http://tempuri.org/InvoiceDetail")]
[XmlRoot(Namespace = "http://tempuri.org/InvoiceDetail", IsNullable = false)]
public class ReferenceDocumentInfo
{
    private object itemField;
    private DateInfo[] dateInfoField;
    private Contact[] contactField;
    private Extrinsic[] extrinsicField;
    private string lineNumberField;
    private ReferenceDocumentInfoStatus statusField;
    private bool statusFieldSpecified;

    /// <summary>
    /// This is a choice between two forms: the serializer picks the element name DocumentInfo or
    /// DocumentReference from the runtime type of Item. When reading, it stores whichever element
    /// it finds. Assigning an object of any other type makes serialization throw. A null value
    /// writes neither element.
    /// </summary>
    [XmlElement("DocumentInfo", typeof(DocumentInfo))]
    [XmlElement("DocumentReference", typeof(DocumentReference))]
    public object Item
    {
        get => itemField;
        set => itemField = value;
    }

    [XmlElement("DateInfo")]
    public DateInfo[] DateInfo
    {
        get => dateInfoField;
        set => dateInfoField = value;
    }

    [XmlElement("Contact")]
    public Contact[] Contact
    {
        get => contactField;
        set => contactField = value;
    }

    [XmlElement("Extrinsic")]
    public Extrinsic[] Extrinsic
    {
        get => extrinsicField;
        set => extrinsicField = value;
    }

    [XmlAttribute] public string lineNumber
    {
        get => lineNumberField;
        set => lineNumberField = value;
    }

    /// <summary>
    /// status follows the Specified pattern: set statusSpecified to true together with status, or
    /// the attribute is not written.
    /// </summary>
    [XmlAttribute] public ReferenceDocumentInfoStatus status
    {
        get => statusField;
        set => statusField = value;
    }

    [XmlIgnore]
    public bool statusSpecified
    {
        get => statusFieldSpecified;
        set => statusFieldSpecified = value;
    }
}

/// <summary>
/// Identifies a document by its ID, type and date, all as string attributes with no child elements.
/// It is one of the two forms ReferenceDocumentInfo.Item can take.
/// </summary>
[Serializable]
[XmlType(AnonymousType = true, Namespace = "http://tempuri.org/InvoiceDetail")]
[XmlRoot(Namespace = "http://tempuri.org/InvoiceDetail", IsNullable = false)]
public class DocumentInfo
{
    private string documentIDField;
    private string documentTypeField;
    private string documentDateField;

    [XmlAttribute] public string documentID
    {
        get => documentIDField;
        set => documentIDField = value;
    }

    [XmlAttribute] public string documentType
    {
        get => documentTypeField;
        set => documentTypeField = value;
    }

    [XmlAttribute] public string documentDate
    {
        get => documentDateField;
        set => documentDateField = value;
    }
}

/// <summary>
/// Pairs a date string with a DateInfoType, and allows Extrinsic children. It is used as repeated
/// DateInfo elements under ReferenceDocumentInfo.
/// </summary>
[Serializable]
[XmlType(AnonymousType = true, Namespace = "http://tempuri.org/InvoiceDetail")]
[XmlRoot(Namespace = "http://tempuri.org/InvoiceDetail", IsNullable = false)]
public class DateInfo
{
    private Extrinsic[] extrinsicField;
    private DateInfoType typeField;
    private string dateField;

    [XmlElement("Extrinsic")]
    public Extrinsic[] Extrinsic
    {
        get => extrinsicField;
        set => extrinsicField = value;
    }

    /// <summary>
    /// type has no Specified partner, so it is always written, falling back to the enum's default
    /// value when unset.
    /// </summary>
    [XmlAttribute] public DateInfoType type
    {
        get => typeField;
        set => typeField = value;
    }

    [XmlAttribute] public string date
    {
        get => dateField;
        set => dateField = value;
    }
}

/// <summary>
/// The level enum attribute is always emitted. sequence and inventory_level are optional strings
/// that are written only when not null.
/// </summary>
[Serializable]
[XmlType(AnonymousType = true, Namespace = "http://tempuri.org/InvoiceDetail")]
[XmlRoot(Namespace = "http://tempuri.org/InvoiceDetail", IsNullable = false)]
public class Priority
{
    private Description descriptionField;
    private PriorityLevel levelField;
    private string sequenceField;
    private string inventory_levelField;

    public Description Description
    {
        get => descriptionField;
        set => descriptionField = value;
    }

    /// <summary>
    /// There is no levelSpecified partner, so an unset level is written as the enum's default value
    /// rather than omitted.
    /// </summary>
    [XmlAttribute] public PriorityLevel level
    {
        get => levelField;
        set => levelField = value;
    }

    [XmlAttribute] public string sequence
    {
        get => sequenceField;
        set => sequenceField = value;
    }

    [XmlAttribute] public string inventory_level
    {
        get => inventory_levelField;
        set => inventory_levelField = value;
    }
}

/// <summary>
/// Packaging data with many optional child elements. Each reference or string property that is null
/// is omitted, and array properties repeat their element once per entry.
/// </summary>
[Serializable]
[XmlType(AnonymousType = true, Namespace = "http://tempuri.org/InvoiceDetail")]
[XmlRoot(Namespace = "http://tempuri.org/InvoiceDetail", IsNullable = false)]
public class Packaging
{
    private object[] itemsField;
    private Description descriptionField;
    private string packagingLevelCodeField;
    private string packageTypeCodeIdentifierCodeField;
    private string shippingContainerSerialCodeField;
    private string shippingContainerSerialCodeReferenceField;
    private PackageID packageIDField;
    private string[] shippingMarkField;
    private OrderedQuantity orderedQuantityField;
    private DispatchQuantity dispatchQuantityField;
    private FreeGoodsQuantity freeGoodsQuantityField;
    private string quantityVarianceNoteField;
    private BestBeforeDate bestBeforeDateField;
    private Extrinsic[] extrinsicField;

    /// <summary>
    /// A mixed, ordered list: each entry becomes a Dimension or PackagingCode element according to
    /// its runtime type. The array order is kept on output and follows document order on input, so
    /// the two kinds can be interleaved. An entry of any other type causes a serialization error.
    /// </summary>
    [XmlElement("Dimension", typeof(Dimension))]
    [XmlElement("PackagingCode", typeof(PackagingCode))]
    public object[] Items
    {
        get => itemsField;
        set => itemsField = value;
    }

    public Description Description
    {
        get => descriptionField;
        set => descriptionField = value;
    }

    public string PackagingLevelCode
    {
        get => packagingLevelCodeField;
        set => packagingLevelCodeField = value;
    }

    public string PackageTypeCodeIdentifierCode
    {
        get => packageTypeCodeIdentifierCodeField;
        set => packageTypeCodeIdentifierCodeField = value;
    }

    public string ShippingContainerSerialCode
    {
        get => shippingContainerSerialCodeField;
        set => shippingContainerSerialCodeField = value;
    }

    public string ShippingContainerSerialCodeReference
    {
        get => shippingContainerSerialCodeReferenceField;
        set => shippingContainerSerialCodeReferenceField = value;
    }

    public PackageID PackageID
    {
        get => packageIDField;
        set => packageIDField = value;
    }

    /// <summary>
    /// Each string in the array becomes its own ShippingMark element holding that text; a null
    /// array writes none.
    /// </summary>
    [XmlElement("ShippingMark")]
    public string[] ShippingMark
    {
        get => shippingMarkField;
        set => shippingMarkField = value;
    }

    public OrderedQuantity OrderedQuantity
    {
        get => orderedQuantityField;
        set => orderedQuantityField = value;
    }

    public DispatchQuantity DispatchQuantity
    {
        get => dispatchQuantityField;
        set => dispatchQuantityField = value;
    }

    public FreeGoodsQuantity FreeGoodsQuantity
    {
        get => freeGoodsQuantityField;
        set => freeGoodsQuantityField = value;
    }

    public string QuantityVarianceNote
    {
        get => quantityVarianceNoteField;
        set => quantityVarianceNoteField = value;
    }

    public BestBeforeDate BestBeforeDate
    {
        get => bestBeforeDateField;
        set => bestBeforeDateField = value;
    }

    [XmlElement("Extrinsic")]
    public Extrinsic[] Extrinsic
    {
        get => extrinsicField;
        set => extrinsicField = value;
    }
}

/// <summary>
/// Release details carried alongside a ShipNoticeReleaseInfo, with optional Extrinsic children and
/// a set of string attributes for quantities, numbers and end dates.
/// </summary>
[Serializable]
[XmlType(AnonymousType = true, Namespace = "http://tempuri.org/InvoiceDetail")]
[XmlRoot(Namespace = "http://tempuri.org/InvoiceDetail", IsNullable = false)]
public class ReleaseInfo
{
    private string unitOfMeasureField;
    private ShipNoticeReleaseInfo shipNoticeReleaseInfoField;
    private Extrinsic[] extrinsicField;
    private ReleaseInfoReleaseType releaseTypeField;
    private string cumulativeReceivedQuantityField;
    private string releaseNumberField;
    private string productionGoAheadEndDateField;
    private string materialGoAheadEndDateField;

    public string UnitOfMeasure
    {
        get => unitOfMeasureField;
        set => unitOfMeasureField = value;
    }

    public ShipNoticeReleaseInfo ShipNoticeReleaseInfo
    {
        get => shipNoticeReleaseInfoField;
        set => shipNoticeReleaseInfoField = value;
    }

    [XmlElement("Extrinsic")]
    public Extrinsic[] Extrinsic
    {
        get => extrinsicField;
        set => extrinsicField = value;
    }

    /// <summary>
    /// releaseType has no Specified flag, so it is always serialized, as the enum's default value
    /// when never assigned.
    /// </summary>
    [XmlAttribute] public ReleaseInfoReleaseType releaseType
    {
        get => releaseTypeField;
        set => releaseTypeField = value;
    }

    [XmlAttribute] public string cumulativeReceivedQuantity
    {
        get => cumulativeReceivedQuantityField;
        set => cumulativeReceivedQuantityField = value;
    }

    [XmlAttribute] public string releaseNumber
    {
        get => releaseNumberField;
        set => releaseNumberField = value;
    }

    [XmlAttribute] public string productionGoAheadEndDate
    {
        get => productionGoAheadEndDateField;
        set => productionGoAheadEndDateField = value;
    }

    [XmlAttribute] public string materialGoAheadEndDate
    {
        get => materialGoAheadEndDateField;
        set => materialGoAheadEndDateField = value;
    }
}

/// <summary>
/// Records a received quantity against one ship notice, identified either inline or by reference
/// through Item.
/// </summary>
[Serializable]
[XmlType(AnonymousType = true, Namespace = "http://tempuri.org/InvoiceDetail")]
[XmlRoot(Namespace = "http://tempuri.org/InvoiceDetail", IsNullable = false)]
public class ShipNoticeReleaseInfo
{
    private object itemField;
    private string unitOfMeasureField;
    private string receivedQuantityField;

    /// <summary>
    /// A choice between two forms, decided by runtime type: a ShipNoticeIDInfo object is written as
    /// a ShipNoticeIDInfo element and a ShipNoticeReference object as a ShipNoticeReference
    /// element. Any other type fails at serialization, and null writes neither.
    /// </summary>
    [XmlElement("ShipNoticeIDInfo", typeof(ShipNoticeIDInfo))]
    [XmlElement("ShipNoticeReference", typeof(ShipNoticeReference))]
    public object Item
    {
        get => itemField;
        set => itemField = value;
    }

    public string UnitOfMeasure
    {
        get => unitOfMeasureField;
        set => unitOfMeasureField = value;
    }

    [XmlAttribute] public string receivedQuantity
    {
        get => receivedQuantityField;
        set => receivedQuantityField = value;
    }
}

/// <summary>
/// The inline ship-notice form: an ID and date as string attributes, plus any number of IdReference
/// children written as repeated elements without a wrapper.
/// </summary>
[Serializable]
[XmlType(AnonymousType = true, Namespace = "http://tempuri.org/InvoiceDetail")]
[XmlRoot(Namespace = "http://tempuri.org/InvoiceDetail", IsNullable = false)]
public class ShipNoticeIDInfo
{
    private IdReference[] idReferenceField;
    private string shipNoticeIDField;
    private string shipNoticeDateField;

    [XmlElement("IdReference")]
    public IdReference[] IdReference
    {
        get => idReferenceField;
        set => idReferenceField = value;
    }

    [XmlAttribute] public string shipNoticeID
    {
        get => shipNoticeIDField;
        set => shipNoticeIDField = value;
    }

    [XmlAttribute] public string shipNoticeDate
    {
        get => shipNoticeDateField;
        set => shipNoticeDateField = value;
    }
}

namespace PrineVia.CXml.V1_2_031.InvoiceDetail {
    [System.CodeDom.Compiler.GeneratedCodeAttribute("xsd", "4.6.1055.0")]
    [System.SerializableAttribute()]
    [System.Diagnostics.DebuggerStepThroughAttribute()]
    [System.ComponentModel.DesignerCategoryAttribute("code")]
    [System.Xml.Serialization.XmlTypeAttribute(AnonymousType=true, Namespace="http://tempuri.org/InvoiceDetail")]
    [System.Xml.Serialization.XmlRootAttribute(Namespace="http://tempuri.org/InvoiceDetail", IsNullable=false)]
    public class OrderTarget {
        private object itemField;

        [System.Xml.Serialization.XmlElementAttribute("Email", typeof(Email))]
        [System.Xml.Serialization.XmlElementAttribute("Fax", typeof(Fax))]
        [System.Xml.Serialization.XmlElementAttribute("OtherOrderTarget", typeof(OtherOrderTarget))]
        [System.Xml.Serialization.XmlElementAttribute("Phone", typeof(Phone))]
        [System.Xml.Serialization.XmlElementAttribute("URL", typeof(URL))]
        public object Item {
            get => this.itemField;
            set => this.itemField = value;
        }
    }

    [System.CodeDom.Compiler.GeneratedCodeAttribute("xsd", "4.6.1055.0")]
    [System.SerializableAttribute()]
    [System.Diagnostics.DebuggerStepThroughAttribute()]
    [System.ComponentModel.DesignerCategoryAttribute("code")]
    [System.Xml.Serialization.XmlTypeAttribute(AnonymousType=true, Namespace="http://tempuri.org/InvoiceDetail")]
    [System.Xml.Serialization.XmlRootAttribute(Namespace="http://tempuri.org/InvoiceDetail", IsNullable=false)]
    public class ItemID {
        private SupplierPartID supplierPartIDField;

        private SupplierPartAuxiliaryID supplierPartAuxiliaryIDField;

        private string buyerPartIDField;

        private IdReference[] idReferenceField;

        public SupplierPartID SupplierPartID {
            get => this.supplierPartIDField;
            set => this.supplierPartIDField = value;
        }

        public SupplierPartAuxiliaryID SupplierPartAuxiliaryID {
            get => this.supplierPartAuxiliaryIDField;
            set => this.supplierPartAuxiliaryIDField = value;
        }

        public string BuyerPartID {
            get => this.buyerPartIDField;
            set => this.buyerPartIDField = value;
        }

        [System.Xml.Serialization.XmlElementAttribute("IdReference")]
        public IdReference[] IdReference {
            get => this.idReferenceField;
            set => this.idReferenceField = value;
        }
    }

    [System.CodeDom.Compiler.GeneratedCodeAttribute("xsd", "4.6.1055.0")]
    [System.SerializableAttribute()]
    [System.Diagnostics.DebuggerStepThroughAttribute()]
    [System.ComponentModel.DesignerCategoryAttribute("code")]
    [System.Xml.Serialization.XmlTypeAttribute(AnonymousType=true, Namespace="http://tempuri.org/InvoiceDetail")]
    [System.Xml.Serialization.XmlRootAttribute(Namespace="http://tempuri.org/InvoiceDetail", IsNullable=false)]
    public class ItemDetail {
        private UnitPrice unitPriceField;

        private Description[] descriptionField;

        private string unitOfMeasureField;

        private PriceBasisQuantity priceBasisQuantityField;

        private Classification[] classificationField;

        private string manufacturerPartIDField;

        private ManufacturerName manufacturerNameField;

        private URL uRLField;

        private string leadTimeField;

        private Dimension[] dimensionField;

        private ItemDetailIndustry itemDetailIndustryField;

        private AttachmentReference[] attachmentReferenceField;
        private string plannedAcceptanceDaysField;

        private Extrinsic[] extrinsicField;

        public UnitPrice UnitPrice {
            get => this.unitPriceField;
            set => this.unitPriceField = value;
        }

        [System.Xml.Serialization.XmlElementAttribute("Description")]
        public Description[] Description {
            get => this.descriptionField;
            set => this.descriptionField = value;
        }

        public string UnitOfMeasure {
            get => this.unitOfMeasureField;
            set => this.unitOfMeasureField = value;
        }

        public PriceBasisQuantity PriceBasisQuantity {
            get => this.priceBasisQuantityField;
            set => this.priceBasisQuantityField = value;
        }

        [System.Xml.Serialization.XmlElementAttribute("Classification")]
        public Classification[] Classification {
            get => this.classificationField;
            set => this.classificationField = value;
        }

        public string ManufacturerPartID {
            get => this.manufacturerPartIDField;
            set => this.manufacturerPartIDField = value;
        }

        public ManufacturerName ManufacturerName {
            get => this.manufacturerNameField;
            set => this.manufacturerNameField = value;
        }

        public URL URL {
            get => this.uRLField;
            set => this.uRLField = value;
        }

        public string LeadTime {
            get => this.leadTimeField;
            set => this.leadTimeField = value;
        }

        [System.Xml.Serialization.XmlElementAttribute("Dimension")]
        public Dimension[] Dimension {
            get => this.dimensionField;
            set => this.dimensionField = value;
        }

        public ItemDetailIndustry ItemDetailIndustry {
            get => this.itemDetailIndustryField;
            set => this.itemDetailIndustryField = value;
        }

        [System.Xml.Serialization.XmlElementAttribute("AttachmentReference")]
        public AttachmentReference[] AttachmentReference {
            get => this.attachmentReferenceField;
            set => this.attachmentReferenceField = value;
        }

        public string PlannedAcceptanceDays {
            get => this.plannedAcceptanceDaysField;
            set => this.plannedAcceptanceDaysField = value;
        }

        [System.Xml.Serialization.XmlElementAttribute("Extrinsic")]
        public Extrinsic[] Extrinsic {
            get => this.extrinsicField;
            set => this.extrinsicField = value;
        }
    }

    [System.CodeDom.Compiler.GeneratedCodeAttribute("xsd", "4.6.1055.0")]
    [System.SerializableAttribute()]
    [System.Diagnostics.DebuggerStepThroughAttribute()]
    [System.ComponentModel.DesignerCategoryAttribute("code")]
    [System.Xml.Serialization.XmlTypeAttribute(AnonymousType=true, Namespace="http://tempuri.org/InvoiceDetail")]
    [System.Xml.Serialization.XmlRootAttribute(Namespace="http://tempuri.org/InvoiceDetail", IsNullable=false)]
    public class Dimension {
        private string unitOfMeasureField;

        private string quantityField;

        private DimensionType typeField;

        public string UnitOfMeasure {
            get => this.unitOfMeasureField;
            set => this.unitOfMeasureField = value;
        }

        [System.Xml.Serialization.XmlAttributeAttribute()]
        public string quantity {
            get => this.quantityField;
            set => this.quantityField = value;
        }

        [System.Xml.Serialization.XmlAttributeAttribute()]
        public DimensionType type {
            get => this.typeField;
            set => this.typeField = value;
        }
    }

    [System.CodeDom.Compiler.GeneratedCodeAttribute("xsd", "4.6.1055.0")]
    [System.SerializableAttribute()]
    [System.Diagnostics.DebuggerStepThroughAttribute()]
    [System.ComponentModel.DesignerCategoryAttribute("code")]
    [System.Xml.Serialization.XmlTypeAttribute(AnonymousType=true, Namespace="http://tempuri.org/InvoiceDetail")]
    [System.Xml.Serialization.XmlRootAttribute(Namespace="http://tempuri.org/InvoiceDetail", IsNullable=false)]
    public class ItemDetailIndustry {
        private ItemDetailRetail itemDetailRetailField;

        private ItemDetailIndustryIsConfigurableMaterial isConfigurableMaterialField;

        private bool isConfigurableMaterialFieldSpecified;

        public ItemDetailRetail ItemDetailRetail {
            get => this.itemDetailRetailField;
            set => this.itemDetailRetailField = value;
        }

        [System.Xml.Serialization.XmlAttributeAttribute()]
        public ItemDetailIndustryIsConfigurableMaterial isConfigurableMaterial {
            get => this.isConfigurableMaterialField;
            set => this.isConfigurableMaterialField = value;
        }

        [System.Xml.Serialization.XmlIgnoreAttribute()]
        public bool isConfigurableMaterialSpecified {
            get => this.isConfigurableMaterialFieldSpecified;
            set => this.isConfigurableMaterialFieldSpecified = value;
        }
    }

    [System.CodeDom.Compiler.GeneratedCodeAttribute("xsd", "4.6.1055.0")]
    [System.SerializableAttribute()]
    [System.Diagnostics.DebuggerStepThroughAttribute()]
    [System.ComponentModel.DesignerCategoryAttribute("code")]
    [System.Xml.Serialization.XmlTypeAttribute(AnonymousType=true, Namespace="http://tempuri.org/InvoiceDetail")]
    [System.Xml.Serialization.XmlRootAttribute(Namespace="http://tempuri.org/InvoiceDetail", IsNullable=false)]
    public class ItemDetailRetail {
        private string eANIDField;

        private string europeanWasteCatalogIDField;

        private Characteristic[] characteristicField;

        public string EANID {
            get => this.eANIDField;
            set => this.eANIDField = value;
        }

        public string EuropeanWasteCatalogID {
            get => this.europeanWasteCatalogIDField;
            set => this.europeanWasteCatalogIDField = value;
        }

        [System.Xml.Serialization.XmlElementAttribute("Characteristic")]
        public Characteristic[] Characteristic {
            get => this.characteristicField;
            set => this.characteristicField = value;
        }
    }

    [System.CodeDom.Compiler.GeneratedCodeAttribute("xsd", "4.6.1055.0")]
    [System.SerializableAttribute()]
    [System.Diagnostics.DebuggerStepThroughAttribute()]
    [System.ComponentModel.DesignerCategoryAttribute("code")]
    [System.Xml.Serialization.XmlTypeAttribute(AnonymousType=true, Namespace="http://tempuri.org/InvoiceDetail")]
    [System.Xml.Serialization.XmlRootAttribute(Namespace="http://tempuri.org/InvoiceDetail", IsNullable=false)]
    public class BlanketItemDetail {
        private Description[] descriptionField;
        private MaxAmount maxAmountField;
        private MinAmount minAmountField;
        private string maxQuantityField;
        private string minQuantityField;
        private UnitPrice unitPriceField;
        private string unitOfMeasureField;
        private PriceBasisQuantity priceBasisQuantityField;
        private Classification[] classificationField;
        private Extrinsic[] extrinsicField;

        [System.Xml.Serialization.XmlElementAttribute("Description")]
        public Description[] Description {
            get => this.descriptionField;
            set => this.descriptionField = value;
        }

        public MaxAmount MaxAmount {
            get => this.maxAmountField;
            set => this.maxAmountField = value;
        }

        public MinAmount MinAmount {
            get => this.minAmountField;
            set => this.minAmountField = value;
        }

        public string MaxQuantity {
            get => this.maxQuantityField;
            set => this.maxQuantityField = value;
        }
        
        public string MinQuantity {
            get => this.minQuantityField;
            set => this.minQuantityField = value;
        }

        public UnitPrice UnitPrice {
            get => this.unitPriceField;
            set => this.unitPriceField = value;
        }

        public string UnitOfMeasure {
            get => this.unitOfMeasureField;
            set => this.unitOfMeasureField = value;
        }

        public PriceBasisQuantity PriceBasisQuantity {
            get => this.priceBasisQuantityField;
            set => this.priceBasisQuantityField = value;
        }

        [System.Xml.Serialization.XmlElementAttribute("Classification")]
        public Classification[] Classification {
            get => this.classificationField;
            set => this.classificationField = value;
        }

        [System.Xml.Serialization.XmlElementAttribute("Extrinsic")]
        public Extrinsic[] Extrinsic {
            get => this.extrinsicField;
            set => this.extrinsicField = value;
        }
    }

    [System.CodeDom.Compiler.GeneratedCodeAttribute("xsd", "4.6.1055.0")]
    [System.SerializableAttribute()]
    [System.Diagnostics.DebuggerStepThroughAttribute()]
    [System.ComponentModel.DesignerCategoryAttribute("code")]
    [System.Xml.Serialization.XmlTypeAttribute(AnonymousType=true, Namespace="http://tempuri.org/InvoiceDetail")]
    [System.Xml.Serialization.XmlRootAttribute(Namespace="http://tempuri.org/InvoiceDetail", IsNullable=false)]
    public class Product {
        private SupplierPartID supplierPartIDField;

        private SupplierPartAuxiliaryID supplierPartAuxiliaryIDField;

        private string buyerPartIDField;

        private IdReference[] idReferenceField;

        public SupplierPartID SupplierPartID {
            get => this.supplierPartIDField;
            set => this.supplierPartIDField = value;
        }

        public SupplierPartAuxiliaryID SupplierPartAuxiliaryID {
            get => this.supplierPartAuxiliaryIDField;
            set => this.supplierPartAuxiliaryIDField = value;
        }

        public string BuyerPartID {
            get => this.buyerPartIDField;
            set => this.buyerPartIDField = value;
        }

        [System.Xml.Serialization.XmlElementAttribute("IdReference")]
        public IdReference[] IdReference {
            get => this.idReferenceField;
            set => this.idReferenceField = value;
        }
    }

    [System.CodeDom.Compiler.GeneratedCodeAttribute("xsd", "4.6.1055.0")]
    [System.SerializableAttribute()]
    [System.Diagnostics.DebuggerStepThroughAttribute()]
    [System.ComponentModel.DesignerCategoryAttribute("code")]
    [System.Xml.Serialization.XmlTypeAttribute(AnonymousType=true, Namespace="http://tempuri.org/InvoiceDetail")]
    [System.Xml.Serialization.XmlRootAttribute(Namespace="http://tempuri.org/InvoiceDetail", IsNullable=false)]
    public class Batch {
        private string buyerBatchIDField;

        private string supplierBatchIDField;

        private PropertyValuation[] propertyValuationField;

        private string productionDateField;

        private string expirationDateField;

        private string originCountryCodeField;

        public string BuyerBatchID {
            get => this.buyerBatchIDField;
            set => this.buyerBatchIDField = value;
        }

        public string SupplierBatchID {
            get => this.supplierBatchIDField;
            set => this.supplierBatchIDField = value;
        }

        [System.Xml.Serialization.XmlElementAttribute("PropertyValuation")]
        public PropertyValuation[] PropertyValuation {
            get => this.propertyValuationField;
            set => this.propertyValuationField = value;
        }

        [System.Xml.Serialization.XmlAttributeAttribute()]
        public string productionDate {
            get => this.productionDateField;
            set => this.productionDateField = value;
        }

        [System.Xml.Serialization.XmlAttributeAttribute()]
        public string expirationDate {
            get => this.expirationDateField;
            set => this.expirationDateField = value;
        }

        [System.Xml.Serialization.XmlAttributeAttribute()]
        public string originCountryCode {
            get => this.originCountryCodeField;
            set => this.originCountryCodeField = value;
        }
    }

    [System.CodeDom.Compiler.GeneratedCodeAttribute("xsd", "4.6.1055.0")]
    [System.SerializableAttribute()]
    [System.Diagnostics.DebuggerStepThroughAttribute()]
    [System.ComponentModel.DesignerCategoryAttribute("code")]
    [System.Xml.Serialization.XmlTypeAttribute(AnonymousType=true, Namespace="http://tempuri.org/InvoiceDetail")]
    [System.Xml.Serialization.XmlRootAttribute(Namespace="http://tempuri.org/InvoiceDetail", IsNullable=false)]
    public class PropertyValuation {
        private IdReference[] propertyReferenceField;

        private ValueGroup[] valueGroupField;

        [System.Xml.Serialization.XmlArrayItemAttribute("IdReference", IsNullable=false)]
        public IdReference[] PropertyReference {
            get => this.propertyReferenceField;
            set => this.propertyReferenceField = value;
        }

        [System.Xml.Serialization.XmlElementAttribute("ValueGroup")]
        public ValueGroup[] ValueGroup {
            get => this.valueGroupField;
            set => this.valueGroupField = value;
        }
    }

    [System.CodeDom.Compiler.GeneratedCodeAttribute("xsd", "4.6.1055.0")]
    [System.SerializableAttribute()]
    [System.Diagnostics.DebuggerStepThroughAttribute()]
    [System.ComponentModel.DesignerCategoryAttribute("code")]
    [System.Xml.Serialization.XmlTypeAttribute(AnonymousType=true, Namespace="http://tempuri.org/InvoiceDetail")]
    [System.Xml.Serialization.XmlRootAttribute(Namespace="http://tempuri.org/InvoiceDetail", IsNullable=false)]
    public class ValueGroup {
        private IdReference idReferenceField;

        private string parentIDField;

        private PropertyValue[] propertyValueField;

        public IdReference IdReference {
            get => this.idReferenceField;
            set => this.idReferenceField = value;
        }

        public string ParentID {
            get => this.parentIDField;
            set => this.parentIDField = value;
        }

        [System.Xml.Serialization.XmlElementAttribute("PropertyValue")]
        public PropertyValue[] PropertyValue {
            get => this.propertyValueField;
            set => this.propertyValueField = value;
        }
    }

    [System.CodeDom.Compiler.GeneratedCodeAttribute("xsd", "4.6.1055.0")]
    [System.SerializableAttribute()]
    [System.Diagnostics.DebuggerStepThroughAttribute()]
    [System.ComponentModel.DesignerCategoryAttribute("code")]
    [System.Xml.Serialization.XmlTypeAttribute(AnonymousType=true, Namespace="http://tempuri.org/InvoiceDetail")]
    [System.Xml.Serialization.XmlRootAttribute(Namespace="http://tempuri.org/InvoiceDetail", IsNullable=false)]
    public class ControlKeys {
        
        private OCInstruction oCInstructionField;
        
        private ASNInstruction aSNInstructionField;
        
        private InvoiceInstruction invoiceInstructionField;
        
        private SESInstruction sESInstructionField;
        
        public OCInstruction OCInstruction {
            get {
                return this.oCInstructionField;
            }
            set {
                this.oCInstructionField = value;
            }
        }
        
        public ASNInstruction ASNInstruction {
            get {
                return this.aSNInstructionField;
            }
            set {
                this.aSNInstructionField = value;
            }
        }
        
        public InvoiceInstruction InvoiceInstruction {
            get {
                return this.invoiceInstructionField;
            }
            set {
                this.invoiceInstructionField = value;
            }
        }
        
        public SESInstruction SESInstruction {
            get {
                return this.sESInstructionField;
            }
            set {
                this.sESInstructionField = value;
            }
        }
    }
}

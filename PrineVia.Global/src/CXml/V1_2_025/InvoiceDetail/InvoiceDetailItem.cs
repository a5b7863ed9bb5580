namespace PrineVia.CXml.V1_2_025.InvoiceDetail {
    using System.Xml.Serialization;

    /// <remarks/>
    [System.CodeDom.Compiler.GeneratedCodeAttribute("xsd", "4.6.1055.0")]
    [System.SerializableAttribute()]
    [System.Diagnostics.DebuggerStepThroughAttribute()]
    [System.ComponentModel.DesignerCategoryAttribute("code")]
    [System.Xml.Serialization.XmlTypeAttribute(AnonymousType=true, Namespace="http://tempuri.org/InvoiceDetail")]
    [System.Xml.Serialization.XmlRootAttribute(Namespace="http://tempuri.org/InvoiceDetail", IsNullable=false)]
    public partial class InvoiceDetailItem {
        
        private string unitOfMeasureField;
        
        private UnitPrice unitPriceField;
        
        private PriceBasisQuantity priceBasisQuantityField;
        
        private InvoiceDetailItemReference invoiceDetailItemReferenceField;
        
        private object itemField;
        
        private SubtotalAmount subtotalAmountField;
        
        private Tax taxField;
        
        private InvoiceDetailLineSpecialHandling invoiceDetailLineSpecialHandlingField;
        
        private InvoiceDetailLineShipping invoiceDetailLineShippingField;
        
        private ShipNoticeIDInfo shipNoticeIDInfoField;
        
        private GrossAmount grossAmountField;
        
        private InvoiceDetailDiscount invoiceDetailDiscountField;
        
        private Modification[] invoiceItemModificationsField;
        
        private TotalCharges totalChargesField;
        
        private TotalAllowances totalAllowancesField;
        
        private TotalAmountWithoutTax totalAmountWithoutTaxField;
        
        private NetAmount netAmountField;
        
        private Distribution[] distributionField;
        
        private Packaging[] packagingField;
        
        private InvoiceDetailItemIndustry invoiceDetailItemIndustryField;
        
        private Comments commentsField;
        
        private Extrinsic[] extrinsicField;
        
        private string invoiceLineNumberField;
        
        private string quantityField;
        
        private string referenceDateField;
        
        private string inspectionDateField;
        
        private string parentInvoiceLineNumberField;
        
        private InvoiceDetailItemItemType itemTypeField;
        
        private bool itemTypeFieldSpecified;
        
        /// <remarks/>
        public string UnitOfMeasure {
            get {
                return this.unitOfMeasureField;
            }
            set {
                this.unitOfMeasureField = value;
            }
        }
        
        /// <remarks/>
        public UnitPrice UnitPrice {
            get {
                return this.unitPriceField;
            }
            set {
                this.unitPriceField = value;
            }
        }
        
        /// <remarks/>
        public PriceBasisQuantity PriceBasisQuantity {
            get {
                return this.priceBasisQuantityField;
            }
            set {
                this.priceBasisQuantityField = value;
            }
        }
        
        /// <remarks/>
        public InvoiceDetailItemReference InvoiceDetailItemReference {
            get {
                return this.invoiceDetailItemReferenceField;
            }
            set {
                this.invoiceDetailItemReferenceField = value;
            }
        }
        
        /// <remarks/>
        [System.Xml.Serialization.XmlElementAttribute("ServiceEntryItemIDInfo", typeof(ServiceEntryItemIDInfo))]
        [System.Xml.Serialization.XmlElementAttribute("ServiceEntryItemReference", typeof(ServiceEntryItemReference))]
        public object Item {
            get {
                return this.itemField;
            }
            set {
                this.itemField = value;
            }
        }
        
        /// <remarks/>
        public SubtotalAmount SubtotalAmount {
            get {
                return this.subtotalAmountField;
            }
            set {
                this.subtotalAmountField = value;
            }
        }
        
        /// <remarks/>
        public Tax Tax {
            get {
                return this.taxField;
            }
            set {
                this.taxField = value;
            }
        }
        
        /// <remarks/>
        public InvoiceDetailLineSpecialHandling InvoiceDetailLineSpecialHandling {
            get {
                return this.invoiceDetailLineSpecialHandlingField;
            }
            set {
                this.invoiceDetailLineSpecialHandlingField = value;
            }
        }
        
        /// <remarks/>
        public InvoiceDetailLineShipping InvoiceDetailLineShipping {
            get {
                return this.invoiceDetailLineShippingField;
            }
            set {
                this.invoiceDetailLineShippingField = value;
            }
        }
        
        /// <remarks/>
        public ShipNoticeIDInfo ShipNoticeIDInfo {
            get {
                return this.shipNoticeIDInfoField;
            }
            set {
                this.shipNoticeIDInfoField = value;
            }
        }
        
        /// <remarks/>
        public GrossAmount GrossAmount {
            get {
                return this.grossAmountField;
            }
            set {
                this.grossAmountField = value;
            }
        }
        
        /// <remarks/>
        public InvoiceDetailDiscount InvoiceDetailDiscount {
            get {
                return this.invoiceDetailDiscountField;
            }
            set {
                this.invoiceDetailDiscountField = value;
            }
        }
        
        /// <remarks/>
        [System.Xml.Serialization.XmlArrayItemAttribute("Modification", IsNullable=false)]
        public Modification[] InvoiceItemModifications {
            get {
                return this.invoiceItemModificationsField;
            }
            set {
                this.invoiceItemModificationsField = value;
            }
        }
        
        /// <remarks/>
        public TotalCharges TotalCharges {
            get {
                return this.totalChargesField;
            }
            set {
                this.totalChargesField = value;
            }
        }
        
        /// <remarks/>
        public TotalAllowances TotalAllowances {
            get {
                return this.totalAllowancesField;
            }
            set {
                this.totalAllowancesField = value;
            }
        }
        
        /// <remarks/>
        public TotalAmountWithoutTax TotalAmountWithoutTax {
            get {
                return this.totalAmountWithoutTaxField;
            }
            set {
                this.totalAmountWithoutTaxField = value;
            }
        }
        
        /// <remarks/>
        public NetAmount NetAmount {
            get {
                return this.netAmountField;
            }
            set {
                this.netAmountField = value;
            }
        }
        
        /// <remarks/>
        [System.Xml.Serialization.XmlElementAttribute("Distribution")]
        public Distribution[] Distribution {
            get {
                return this.distributionField;
            }
            set {
                this.distributionField = value;
            }
        }
        
        /// <remarks/>
        [System.Xml.Serialization.XmlElementAttribute("Packaging")]
        public Packaging[] Packaging {
            get {
                return this.packagingField;
            }
            set {
                this.packagingField = value;
            }
        }
        
        /// <remarks/>
        public InvoiceDetailItemIndustry InvoiceDetailItemIndustry {
            get {
                return this.invoiceDetailItemIndustryField;
            }
            set {
                this.invoiceDetailItemIndustryField = value;
            }
        }
        
        /// <remarks/>
        public Comments Comments {
            get {
                return this.commentsField;
            }
            set {
                this.commentsField = value;
            }
        }
        
        /// <remarks/>
        [System.Xml.Serialization.XmlElementAttribute("Extrinsic")]
        public Extrinsic[] Extrinsic {
            get {
                return this.extrinsicField;
            }
            set {
                this.extrinsicField = value;
            }
        }
        
        /// <remarks/>
        [System.Xml.Serialization.XmlAttributeAttribute()]
        public string invoiceLineNumber {
            get {
                return this.invoiceLineNumberField;
            }
            set {
                this.invoiceLineNumberField = value;
            }
        }
        
        /// <remarks/>
        [System.Xml.Serialization.XmlAttributeAttribute()]
        public string quantity {
            get {
                return this.quantityField;
            }
            set {
                this.quantityField = value;
            }
        }
        
        /// <remarks/>
        [System.Xml.Serialization.XmlAttributeAttribute()]
        public string referenceDate {
            get {
                return this.referenceDateField;
            }
            set {
                this.referenceDateField = value;
            }
        }
        
        /// <remarks/>
        [System.Xml.Serialization.XmlAttributeAttribute()]
        public string inspectionDate {
            get {
                return this.inspectionDateField;
            }
            set {
                this.inspectionDateField = value;
            }
        }
        
        /// <remarks/>
        [System.Xml.Serialization.XmlAttributeAttribute()]
        public string parentInvoiceLineNumber {
            get {
                return this.parentInvoiceLineNumberField;
            }
            set {
                this.parentInvoiceLineNumberField = value;
            }
        }
        
        /// <remarks/>
        [System.Xml.Serialization.XmlAttributeAttribute()]
        public InvoiceDetailItemItemType itemType {
            get {
                return this.itemTypeField;
            }
            set {
                this.itemTypeField = value;
            }
        }
        
        /// <remarks/>
        [System.Xml.Serialization.XmlIgnoreAttribute()]
        public bool itemTypeSpecified {
            get {
                return this.itemTypeFieldSpecified;
            }
            set {
                this.itemTypeFieldSpecified = value;
            }
        }
    }
}

namespace PrineVia.CXml.V1_2_025.InvoiceDetail {
    using System.Xml.Serialization;
    
    
    [System.CodeDom.Compiler.GeneratedCodeAttribute("xsd", "4.6.1055.0")]
    [System.SerializableAttribute()]
    [System.Diagnostics.DebuggerStepThroughAttribute()]
    [System.ComponentModel.DesignerCategoryAttribute("code")]
    [System.Xml.Serialization.XmlTypeAttribute(AnonymousType=true, Namespace="http://tempuri.org/InvoiceDetail")]
    [System.Xml.Serialization.XmlRootAttribute(Namespace="http://tempuri.org/InvoiceDetail", IsNullable=false)]
    public class InvoiceDetailItemRetail {
        
        private AdditionalPrices additionalPricesField;
        
        private TotalRetailAmount totalRetailAmountField;
        
        private ItemIndicator[] itemIndicatorField;
        
        private string promotionDealIDField;
        
        private string promotionVariantIDField;
        
        public AdditionalPrices AdditionalPrices {
            get {
                return this.additionalPricesField;
            }
            set {
                this.additionalPricesField = value;
            }
        }
        
        public TotalRetailAmount TotalRetailAmount {
            get {
                return this.totalRetailAmountField;
            }
            set {
                this.totalRetailAmountField = value;
            }
        }
        
        [System.Xml.Serialization.XmlElementAttribute("ItemIndicator")]
        public ItemIndicator[] ItemIndicator {
            get {
                return this.itemIndicatorField;
            }
            set {
                this.itemIndicatorField = value;
            }
        }
        
        public string PromotionDealID {
            get {
                return this.promotionDealIDField;
            }
            set {
                this.promotionDealIDField = value;
            }
        }
        
        public string PromotionVariantID {
            get {
                return this.promotionVariantIDField;
            }
            set {
                this.promotionVariantIDField = value;
            }
        }
    }

    [System.CodeDom.Compiler.GeneratedCodeAttribute("xsd", "4.6.1055.0")]
    [System.SerializableAttribute()]
    [System.Diagnostics.DebuggerStepThroughAttribute()]
    [System.ComponentModel.DesignerCategoryAttribute("code")]
    [System.Xml.Serialization.XmlTypeAttribute(AnonymousType=true, Namespace="http://tempuri.org/InvoiceDetail")]
    [System.Xml.Serialization.XmlRootAttribute(Namespace="http://tempuri.org/InvoiceDetail", IsNullable=false)]
    public class InvoiceDetailServiceItem {
        
        private InvoiceDetailServiceItemReference invoiceDetailServiceItemReferenceField;
        
        private object itemField;
        
        private SubtotalAmount subtotalAmountField;
        
        private Period periodField;
        
        private object[] itemsField;
        
        private Tax taxField;
        
        private GrossAmount grossAmountField;
        
        private InvoiceDetailDiscount invoiceDetailDiscountField;
        
        private Modification[] invoiceItemModificationsField;
        
        private TotalCharges totalChargesField;
        
        private TotalAllowances totalAllowancesField;
        
        private TotalAmountWithoutTax totalAmountWithoutTaxField;
        
        private NetAmount netAmountField;
        
        private Distribution[] distributionField;
        
        private Comments commentsField;
        
        private InvoiceLaborDetail invoiceLaborDetailField;
        
        private Extrinsic[] extrinsicField;
        
        private string invoiceLineNumberField;
        
        private string quantityField;
        
        private string referenceDateField;
        
        private string inspectionDateField;
        
        private string parentInvoiceLineNumberField;
        
        private InvoiceDetailServiceItemItemType itemTypeField;
        
        private bool itemTypeFieldSpecified;
        
        public InvoiceDetailServiceItemReference InvoiceDetailServiceItemReference {
            get {
                return this.invoiceDetailServiceItemReferenceField;
            }
            set {
                this.invoiceDetailServiceItemReferenceField = value;
            }
        }
        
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
        
        public SubtotalAmount SubtotalAmount {
            get {
                return this.subtotalAmountField;
            }
            set {
                this.subtotalAmountField = value;
            }
        }
        
        public Period Period {
            get {
                return this.periodField;
            }
            set {
                this.periodField = value;
            }
        }
        
        [System.Xml.Serialization.XmlElementAttribute("PriceBasisQuantity", typeof(PriceBasisQuantity))]
        [System.Xml.Serialization.XmlElementAttribute("UnitOfMeasure", typeof(string))]
        [System.Xml.Serialization.XmlElementAttribute("UnitPrice", typeof(UnitPrice))]
        [System.Xml.Serialization.XmlElementAttribute("UnitRate", typeof(UnitRate))]
        public object[] Items {
            get {
                return this.itemsField;
            }
            set {
                this.itemsField = value;
            }
        }
        
        public Tax Tax {
            get {
                return this.taxField;
            }
            set {
                this.taxField = value;
            }
        }
        
        public GrossAmount GrossAmount {
            get {
                return this.grossAmountField;
            }
            set {
                this.grossAmountField = value;
            }
        }
        
        public InvoiceDetailDiscount InvoiceDetailDiscount {
            get {
                return this.invoiceDetailDiscountField;
            }
            set {
                this.invoiceDetailDiscountField = value;
            }
        }
        
        [System.Xml.Serialization.XmlArrayItemAttribute("Modification", IsNullable=false)]
        public Modification[] InvoiceItemModifications {
            get {
                return this.invoiceItemModificationsField;
            }
            set {
                this.invoiceItemModificationsField = value;
            }
        }
        
        public TotalCharges TotalCharges {
            get {
                return this.totalChargesField;
            }
            set {
                this.totalChargesField = value;
            }
        }
        
        public TotalAllowances TotalAllowances {
            get {
                return this.totalAllowancesField;
            }
            set {
                this.totalAllowancesField = value;
            }
        }
        
        public TotalAmountWithoutTax TotalAmountWithoutTax {
            get {
                return this.totalAmountWithoutTaxField;
            }
            set {
                this.totalAmountWithoutTaxField = value;
            }
        }
        
        public NetAmount NetAmount {
            get {
                return this.netAmountField;
            }
            set {
                this.netAmountField = value;
            }
        }
        
        [System.Xml.Serialization.XmlElementAttribute("Distribution")]
        public Distribution[] Distribution {
            get {
                return this.distributionField;
            }
            set {
                this.distributionField = value;
            }
        }
        
        public Comments Comments {
            get {
                return this.commentsField;
            }
            set {
                this.commentsField = value;
            }
        }
        
        public InvoiceLaborDetail InvoiceLaborDetail {
            get {
                return this.invoiceLaborDetailField;
            }
            set {
                this.invoiceLaborDetailField = value;
            }
        }
        
        [System.Xml.Serialization.XmlElementAttribute("Extrinsic")]
        public Extrinsic[] Extrinsic {
            get {
                return this.extrinsicField;
            }
            set {
                this.extrinsicField = value;
            }
        }
        
        [System.Xml.Serialization.XmlAttributeAttribute()]
        public string invoiceLineNumber {
            get {
                return this.invoiceLineNumberField;
            }
            set {
                this.invoiceLineNumberField = value;
            }
        }
        
        [System.Xml.Serialization.XmlAttributeAttribute()]
        public string quantity {
            get {
                return this.quantityField;
            }
            set {
                this.quantityField = value;
            }
        }
        
        [System.Xml.Serialization.XmlAttributeAttribute()]
        public string referenceDate {
            get {
                return this.referenceDateField;
            }
            set {
                this.referenceDateField = value;
            }
        }
        
        [System.Xml.Serialization.XmlAttributeAttribute()]
        public string inspectionDate {
            get {
                return this.inspectionDateField;
            }
            set {
                this.inspectionDateField = value;
            }
        }
        
        [System.Xml.Serialization.XmlAttributeAttribute()]
        public string parentInvoiceLineNumber {
            get {
                return this.parentInvoiceLineNumberField;
            }
            set {
                this.parentInvoiceLineNumberField = value;
            }
        }
        
        [System.Xml.Serialization.XmlAttributeAttribute()]
        public InvoiceDetailServiceItemItemType itemType {
            get {
                return this.itemTypeField;
            }
            set {
                this.itemTypeField = value;
            }
        }
        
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

    [System.CodeDom.Compiler.GeneratedCodeAttribute("xsd", "4.6.1055.0")]
    [System.SerializableAttribute()]
    [System.Diagnostics.DebuggerStepThroughAttribute()]
    [System.ComponentModel.DesignerCategoryAttribute("code")]
    [System.Xml.Serialization.XmlTypeAttribute(AnonymousType=true, Namespace="http://tempuri.org/InvoiceDetail")]
    [System.Xml.Serialization.XmlRootAttribute(Namespace="http://tempuri.org/InvoiceDetail", IsNullable=false)]
    public class InvoiceDetailServiceItemReference {
        
        private Classification[] classificationField;
        
        private ItemID itemIDField;
        
        private Description descriptionField;
        
        private string lineNumberField;
        
        [System.Xml.Serialization.XmlElementAttribute("Classification")]
        public Classification[] Classification {
            get {
                return this.classificationField;
            }
            set {
                this.classificationField = value;
            }
        }
        
        public ItemID ItemID {
            get {
                return this.itemIDField;
            }
            set {
                this.itemIDField = value;
            }
        }
        
        public Description Description {
            get {
                return this.descriptionField;
            }
            set {
                this.descriptionField = value;
            }
        }
        
        [System.Xml.Serialization.XmlAttributeAttribute()]
        public string lineNumber {
            get {
                return this.lineNumberField;
            }
            set {
                this.lineNumberField = value;
            }
        }
    }

    [System.CodeDom.Compiler.GeneratedCodeAttribute("xsd", "4.6.1055.0")]
    [System.SerializableAttribute()]
    [System.Diagnostics.DebuggerStepThroughAttribute()]
    [System.ComponentModel.DesignerCategoryAttribute("code")]
    [System.Xml.Serialization.XmlTypeAttribute(AnonymousType=true, Namespace="http://tempuri.org/InvoiceDetail")]
    [System.Xml.Serialization.XmlRootAttribute(Namespace="http://tempuri.org/InvoiceDetail", IsNullable=false)]
    public class InvoiceLaborDetail {
        
        private Contractor contractorField;
        
        private JobDescription jobDescriptionField;
        
        private Supervisor supervisorField;
        
        private WorkLocation workLocationField;
        
        private InvoiceTimeCardDetail invoiceTimeCardDetailField;
        
        public Contractor Contractor {
            get {
                return this.contractorField;
            }
            set {
                this.contractorField = value;
            }
        }
        
        public JobDescription JobDescription {
            get {
                return this.jobDescriptionField;
            }
            set {
                this.jobDescriptionField = value;
            }
        }
        
        public Supervisor Supervisor {
            get {
                return this.supervisorField;
            }
            set {
                this.supervisorField = value;
            }
        }
        
        public WorkLocation WorkLocation {
            get {
                return this.workLocationField;
            }
            set {
                this.workLocationField = value;
            }
        }
        
        public InvoiceTimeCardDetail InvoiceTimeCardDetail {
            get {
                return this.invoiceTimeCardDetailField;
            }
            set {
                this.invoiceTimeCardDetailField = value;
            }
        }
    }

    [System.CodeDom.Compiler.GeneratedCodeAttribute("xsd", "4.6.1055.0")]
    [System.SerializableAttribute()]
    [System.Diagnostics.DebuggerStepThroughAttribute()]
    [System.ComponentModel.DesignerCategoryAttribute("code")]
    [System.Xml.Serialization.XmlTypeAttribute(AnonymousType=true, Namespace="http://tempuri.org/InvoiceDetail")]
    [System.Xml.Serialization.XmlRootAttribute(Namespace="http://tempuri.org/InvoiceDetail", IsNullable=false)]
    public class InvoiceDetailSummary {
        
        private SubtotalAmount subtotalAmountField;
        
        private Tax taxField;
        
        private SpecialHandlingAmount specialHandlingAmountField;
        
        private ShippingAmount shippingAmountField;
        
        private GrossAmount grossAmountField;
        
        private InvoiceDetailDiscount invoiceDetailDiscountField;
        
        private Modification[] invoiceHeaderModificationsField;
        
        private TotalCharges totalChargesField;
        
        private TotalAllowances totalAllowancesField;
        
        private TotalAmountWithoutTax totalAmountWithoutTaxField;
        
        private NetAmount netAmountField;
        
        private DepositAmount depositAmountField;
        
        private DueAmount dueAmountField;
        
        private InvoiceDetailSummaryIndustry invoiceDetailSummaryIndustryField;
        
        public SubtotalAmount SubtotalAmount {
            get {
                return this.subtotalAmountField;
            }
            set {
                this.subtotalAmountField = value;
            }
        }
        
        public Tax Tax {
            get {
                return this.taxField;
            }
            set {
                this.taxField = value;
            }
        }
        
        public SpecialHandlingAmount SpecialHandlingAmount {
            get {
                return this.specialHandlingAmountField;
            }
            set {
                this.specialHandlingAmountField = value;
            }
        }
        
        public ShippingAmount ShippingAmount {
            get {
                return this.shippingAmountField;
            }
            set {
                this.shippingAmountField = value;
            }
        }
        
        public GrossAmount GrossAmount {
            get {
                return this.grossAmountField;
            }
            set {
                this.grossAmountField = value;
            }
        }
        
        public InvoiceDetailDiscount InvoiceDetailDiscount {
            get {
                return this.invoiceDetailDiscountField;
            }
            set {
                this.invoiceDetailDiscountField = value;
            }
        }
        
        [System.Xml.Serialization.XmlArrayItemAttribute("Modification", IsNullable=false)]
        public Modification[] InvoiceHeaderModifications {
            get {
                return this.invoiceHeaderModificationsField;
            }
            set {
                this.invoiceHeaderModificationsField = value;
            }
        }
        
        public TotalCharges TotalCharges {
            get {
                return this.totalChargesField;
            }
            set {
                this.totalChargesField = value;
            }
        }
        
        public TotalAllowances TotalAllowances {
            get {
                return this.totalAllowancesField;
            }
            set {
                this.totalAllowancesField = value;
            }
        }
        
        public TotalAmountWithoutTax TotalAmountWithoutTax {
            get {
                return this.totalAmountWithoutTaxField;
            }
            set {
                this.totalAmountWithoutTaxField = value;
            }
        }
        
        public NetAmount NetAmount {
            get {
                return this.netAmountField;
            }
            set {
                this.netAmountField = value;
            }
        }
        
        public DepositAmount DepositAmount {
            get {
                return this.depositAmountField;
            }
            set {
                this.depositAmountField = value;
            }
        }
        
        public DueAmount DueAmount {
            get {
                return this.dueAmountField;
            }
            set {
                this.dueAmountField = value;
            }
        }
        
        public InvoiceDetailSummaryIndustry InvoiceDetailSummaryIndustry {
            get {
                return this.invoiceDetailSummaryIndustryField;
            }
            set {
                this.invoiceDetailSummaryIndustryField = value;
            }
        }
    }

    [System.CodeDom.Compiler.GeneratedCodeAttribute("xsd", "4.6.1055.0")]
    [System.SerializableAttribute()]
    [System.Diagnostics.DebuggerStepThroughAttribute()]
    [System.ComponentModel.DesignerCategoryAttribute("code")]
    [System.Xml.Serialization.XmlTypeAttribute(AnonymousType=true, Namespace="http://tempuri.org/InvoiceDetail")]
    [System.Xml.Serialization.XmlRootAttribute(Namespace="http://tempuri.org/InvoiceDetail", IsNullable=false)]
    public class ProviderSetupRequest {
        
        private string originatorCookieField;
        
        private BrowserFormPost browserFormPostField;
        
        private Followup followupField;
        
        private string selectedServiceField;
        
        private Extrinsic[] extrinsicField;
        
        public string OriginatorCookie {
            get {
                return this.originatorCookieField;
            }
            set {
                this.originatorCookieField = value;
            }
        }
        
        public BrowserFormPost BrowserFormPost {
            get {
                return this.browserFormPostField;
            }
            set {
                this.browserFormPostField = value;
            }
        }
        
        public Followup Followup {
            get {
                return this.followupField;
            }
            set {
                this.followupField = value;
            }
        }
        
        public string SelectedService {
            get {
                return this.selectedServiceField;
            }
            set {
                this.selectedServiceField = value;
            }
        }
        
        [System.Xml.Serialization.XmlElementAttribute("Extrinsic")]
        public Extrinsic[] Extrinsic {
            get {
                return this.extrinsicField;
            }
            set {
                this.extrinsicField = value;
            }
        }
    }
}

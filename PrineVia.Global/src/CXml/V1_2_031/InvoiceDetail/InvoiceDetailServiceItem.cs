using System.CodeDom.Compiler;
using System.Xml.Serialization;


namespace PrineVia.CXml.V1_2_031.InvoiceDetail {
    
    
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
}

using System.CodeDom.Compiler;
using System.Xml.Serialization;


namespace PrineVia.CXml.V1_2_031.InvoiceDetail {
    
    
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
        
        private Modification[] invoiceDetailSummaryLineItemModificationsField;
        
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
        
        [System.Xml.Serialization.XmlArrayItemAttribute("Modification", IsNullable=false)]
        public Modification[] InvoiceDetailSummaryLineItemModifications {
            get {
                return this.invoiceDetailSummaryLineItemModificationsField;
            }
            set {
                this.invoiceDetailSummaryLineItemModificationsField = value;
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
}

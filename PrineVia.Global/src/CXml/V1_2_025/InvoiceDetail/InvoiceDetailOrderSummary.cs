namespace PrineVia.CXml.V1_2_025.InvoiceDetail {
    using System.Xml.Serialization;

    /// <remarks/>
    [System.CodeDom.Compiler.GeneratedCodeAttribute("xsd", "4.6.1055.0")]
    [System.SerializableAttribute()]
    [System.Diagnostics.DebuggerStepThroughAttribute()]
    [System.ComponentModel.DesignerCategoryAttribute("code")]
    [System.Xml.Serialization.XmlTypeAttribute(AnonymousType=true, Namespace="http://tempuri.org/InvoiceDetail")]
    [System.Xml.Serialization.XmlRootAttribute(Namespace="http://tempuri.org/InvoiceDetail", IsNullable=false)]
    public partial class InvoiceDetailOrderSummary {
        
        private SubtotalAmount subtotalAmountField;
        
        private Period periodField;
        
        private Tax taxField;
        
        private InvoiceDetailLineSpecialHandling invoiceDetailLineSpecialHandlingField;
        
        private InvoiceDetailLineShipping invoiceDetailLineShippingField;
        
        private GrossAmount grossAmountField;
        
        private InvoiceDetailDiscount invoiceDetailDiscountField;
        
        private NetAmount netAmountField;
        
        private Comments commentsField;
        
        private Extrinsic[] extrinsicField;
        
        private string invoiceLineNumberField;
        
        private string inspectionDateField;
        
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
        public Period Period {
            get {
                return this.periodField;
            }
            set {
                this.periodField = value;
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
        public NetAmount NetAmount {
            get {
                return this.netAmountField;
            }
            set {
                this.netAmountField = value;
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
        public string inspectionDate {
            get {
                return this.inspectionDateField;
            }
            set {
                this.inspectionDateField = value;
            }
        }
    }
}

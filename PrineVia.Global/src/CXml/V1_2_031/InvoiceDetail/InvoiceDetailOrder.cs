namespace PrineVia.CXml.V1_2_031.InvoiceDetail {
    /// <remarks/>
    [System.CodeDom.Compiler.GeneratedCodeAttribute("xsd", "4.6.1055.0")]
    [System.SerializableAttribute()]
    [System.Diagnostics.DebuggerStepThroughAttribute()]
    [System.ComponentModel.DesignerCategoryAttribute("code")]
    [System.Xml.Serialization.XmlTypeAttribute(AnonymousType = true, Namespace = "http://tempuri.org/InvoiceDetail")]
    [System.Xml.Serialization.XmlRootAttribute(Namespace = "http://tempuri.org/InvoiceDetail", IsNullable = false)]
    public class InvoiceDetailOrder {
        private InvoiceDetailOrderInfo invoiceDetailOrderInfoField;

        private InvoiceDetailReceiptInfo invoiceDetailReceiptInfoField;

        private InvoiceDetailShipNoticeInfo invoiceDetailShipNoticeInfoField;

        private object[] itemsField;

        /// <remarks/>
        public InvoiceDetailOrderInfo InvoiceDetailOrderInfo {
            get {
                return this.invoiceDetailOrderInfoField;
            }
            set {
                this.invoiceDetailOrderInfoField = value;
            }
        }

        /// <remarks/>
        public InvoiceDetailReceiptInfo InvoiceDetailReceiptInfo {
            get {
                return this.invoiceDetailReceiptInfoField;
            }
            set {
                this.invoiceDetailReceiptInfoField = value;
            }
        }

        /// <remarks/>
        public InvoiceDetailShipNoticeInfo InvoiceDetailShipNoticeInfo {
            get {
                return this.invoiceDetailShipNoticeInfoField;
            }
            set {
                this.invoiceDetailShipNoticeInfoField = value;
            }
        }

        /// <remarks/>
        [System.Xml.Serialization.XmlElementAttribute("InvoiceDetailItem", typeof(InvoiceDetailItem))]
        [System.Xml.Serialization.XmlElementAttribute("InvoiceDetailServiceItem", typeof(InvoiceDetailServiceItem))]
        public object[] Items {
            get {
                return this.itemsField;
            }
            set {
                this.itemsField = value;
            }
        }
    }
}

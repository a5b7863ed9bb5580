namespace PrineVia.CXml.V1_2_025.InvoiceDetail {
    using System.Xml.Serialization;

    /// <remarks/>
    [System.CodeDom.Compiler.GeneratedCodeAttribute("xsd", "4.6.1055.0")]
    [System.SerializableAttribute()]
    [System.Diagnostics.DebuggerStepThroughAttribute()]
    [System.ComponentModel.DesignerCategoryAttribute("code")]
    [System.Xml.Serialization.XmlTypeAttribute(AnonymousType=true, Namespace="http://tempuri.org/InvoiceDetail")]
    [System.Xml.Serialization.XmlRootAttribute(Namespace="http://tempuri.org/InvoiceDetail", IsNullable=false)]
    public partial class InvoiceDetailOrder {
        
        private InvoiceDetailOrderInfo invoiceDetailOrderInfoField;
        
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

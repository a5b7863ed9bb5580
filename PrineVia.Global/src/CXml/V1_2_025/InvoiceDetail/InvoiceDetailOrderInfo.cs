namespace PrineVia.CXml.V1_2_025.InvoiceDetail {
    using System.Xml.Serialization;

    /// <remarks/>
    [System.CodeDom.Compiler.GeneratedCodeAttribute("xsd", "4.6.1055.0")]
    [System.SerializableAttribute()]
    [System.Diagnostics.DebuggerStepThroughAttribute()]
    [System.ComponentModel.DesignerCategoryAttribute("code")]
    [System.Xml.Serialization.XmlTypeAttribute(AnonymousType=true, Namespace="http://tempuri.org/InvoiceDetail")]
    [System.Xml.Serialization.XmlRootAttribute(Namespace="http://tempuri.org/InvoiceDetail", IsNullable=false)]
    public partial class InvoiceDetailOrderInfo {
        
        private object[] itemsField;
        
        /// <remarks/>
        [System.Xml.Serialization.XmlElementAttribute("MasterAgreementIDInfo", typeof(MasterAgreementIDInfo))]
        [System.Xml.Serialization.XmlElementAttribute("MasterAgreementReference", typeof(MasterAgreementReference))]
        [System.Xml.Serialization.XmlElementAttribute("OrderIDInfo", typeof(OrderIDInfo))]
        [System.Xml.Serialization.XmlElementAttribute("OrderReference", typeof(OrderReference))]
        [System.Xml.Serialization.XmlElementAttribute("SupplierOrderInfo", typeof(SupplierOrderInfo))]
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

namespace PrineVia.CXml.V1_2_025.InvoiceDetail {
    using System.Xml.Serialization;

    /// <remarks/>
    [System.CodeDom.Compiler.GeneratedCodeAttribute("xsd", "4.6.1055.0")]
    [System.SerializableAttribute()]
    [System.Diagnostics.DebuggerStepThroughAttribute()]
    [System.ComponentModel.DesignerCategoryAttribute("code")]
    [System.Xml.Serialization.XmlTypeAttribute(AnonymousType=true, Namespace="http://tempuri.org/InvoiceDetail")]
    [System.Xml.Serialization.XmlRootAttribute(Namespace="http://tempuri.org/InvoiceDetail", IsNullable=false)]
    public partial class ServiceEntryItemIDInfo {
        
        private IdReference[] idReferenceField;
        
        private string serviceLineNumberField;
        
        private string serviceEntryIDField;
        
        private string serviceEntryDateField;
        
        /// <remarks/>
        [System.Xml.Serialization.XmlElementAttribute("IdReference")]
        public IdReference[] IdReference {
            get {
                return this.idReferenceField;
            }
            set {
                this.idReferenceField = value;
            }
        }
        
        /// <remarks/>
        [System.Xml.Serialization.XmlAttributeAttribute()]
        public string serviceLineNumber {
            get {
                return this.serviceLineNumberField;
            }
            set {
                this.serviceLineNumberField = value;
            }
        }
        
        /// <remarks/>
        [System.Xml.Serialization.XmlAttributeAttribute()]
        public string serviceEntryID {
            get {
                return this.serviceEntryIDField;
            }
            set {
                this.serviceEntryIDField = value;
            }
        }
        
        /// <remarks/>
        [System.Xml.Serialization.XmlAttributeAttribute()]
        public string serviceEntryDate {
            get {
                return this.serviceEntryDateField;
            }
            set {
                this.serviceEntryDateField = value;
            }
        }
    }
}

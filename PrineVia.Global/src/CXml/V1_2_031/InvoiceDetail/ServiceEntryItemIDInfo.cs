using System.CodeDom.Compiler;
using System.Xml.Serialization;


namespace PrineVia.CXml.V1_2_031.InvoiceDetail {
    
    
    [System.CodeDom.Compiler.GeneratedCodeAttribute("xsd", "4.6.1055.0")]
    [System.SerializableAttribute()]
    [System.Diagnostics.DebuggerStepThroughAttribute()]
    [System.ComponentModel.DesignerCategoryAttribute("code")]
    [System.Xml.Serialization.XmlTypeAttribute(AnonymousType=true, Namespace="http://tempuri.org/InvoiceDetail")]
    [System.Xml.Serialization.XmlRootAttribute(Namespace="http://tempuri.org/InvoiceDetail", IsNullable=false)]
    public class ServiceEntryItemIDInfo {
        
        private IdReference[] idReferenceField;
        
        private string serviceLineNumberField;
        
        private string serviceEntryIDField;
        
        private string serviceEntryDateField;
        
        [System.Xml.Serialization.XmlElementAttribute("IdReference")]
        public IdReference[] IdReference {
            get {
                return this.idReferenceField;
            }
            set {
                this.idReferenceField = value;
            }
        }
        
        [System.Xml.Serialization.XmlAttributeAttribute()]
        public string serviceLineNumber {
            get {
                return this.serviceLineNumberField;
            }
            set {
                this.serviceLineNumberField = value;
            }
        }
        
        [System.Xml.Serialization.XmlAttributeAttribute()]
        public string serviceEntryID {
            get {
                return this.serviceEntryIDField;
            }
            set {
                this.serviceEntryIDField = value;
            }
        }
        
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

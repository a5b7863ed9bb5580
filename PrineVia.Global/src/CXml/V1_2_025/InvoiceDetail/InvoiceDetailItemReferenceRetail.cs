namespace PrineVia.CXml.V1_2_025.InvoiceDetail {
    using System.Xml.Serialization;

    /// <remarks/>
    [System.CodeDom.Compiler.GeneratedCodeAttribute("xsd", "4.6.1055.0")]
    [System.SerializableAttribute()]
    [System.Diagnostics.DebuggerStepThroughAttribute()]
    [System.ComponentModel.DesignerCategoryAttribute("code")]
    [System.Xml.Serialization.XmlTypeAttribute(AnonymousType=true, Namespace="http://tempuri.org/InvoiceDetail")]
    [System.Xml.Serialization.XmlRootAttribute(Namespace="http://tempuri.org/InvoiceDetail", IsNullable=false)]
    public partial class InvoiceDetailItemReferenceRetail {
        
        private string eANIDField;
        
        private string europeanWasteCatalogIDField;
        
        private Characteristic[] characteristicField;
        
        /// <remarks/>
        public string EANID {
            get {
                return this.eANIDField;
            }
            set {
                this.eANIDField = value;
            }
        }
        
        /// <remarks/>
        public string EuropeanWasteCatalogID {
            get {
                return this.europeanWasteCatalogIDField;
            }
            set {
                this.europeanWasteCatalogIDField = value;
            }
        }
        
        /// <remarks/>
        [System.Xml.Serialization.XmlElementAttribute("Characteristic")]
        public Characteristic[] Characteristic {
            get {
                return this.characteristicField;
            }
            set {
                this.characteristicField = value;
            }
        }
    }
}

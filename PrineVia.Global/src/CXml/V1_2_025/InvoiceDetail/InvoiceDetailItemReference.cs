namespace PrineVia.CXml.V1_2_025.InvoiceDetail {
    using System.Xml.Serialization;

    /// <remarks/>
    [System.CodeDom.Compiler.GeneratedCodeAttribute("xsd", "4.6.1055.0")]
    [System.SerializableAttribute()]
    [System.Diagnostics.DebuggerStepThroughAttribute()]
    [System.ComponentModel.DesignerCategoryAttribute("code")]
    [System.Xml.Serialization.XmlTypeAttribute(AnonymousType=true, Namespace="http://tempuri.org/InvoiceDetail")]
    [System.Xml.Serialization.XmlRootAttribute(Namespace="http://tempuri.org/InvoiceDetail", IsNullable=false)]
    public partial class InvoiceDetailItemReference {
        
        private ItemID itemIDField;
        
        private Description descriptionField;
        
        private Classification[] classificationField;
        
        private string manufacturerPartIDField;
        
        private ManufacturerName manufacturerNameField;
        
        private Country countryField;
        
        private string[] serialNumberField;
        
        private string supplierBatchIDField;
        
        private InvoiceDetailItemReferenceIndustry invoiceDetailItemReferenceIndustryField;
        
        private string lineNumberField;
        
        private string serialNumberField1;
        
        /// <remarks/>
        public ItemID ItemID {
            get {
                return this.itemIDField;
            }
            set {
                this.itemIDField = value;
            }
        }
        
        /// <remarks/>
        public Description Description {
            get {
                return this.descriptionField;
            }
            set {
                this.descriptionField = value;
            }
        }
        
        /// <remarks/>
        [System.Xml.Serialization.XmlElementAttribute("Classification")]
        public Classification[] Classification {
            get {
                return this.classificationField;
            }
            set {
                this.classificationField = value;
            }
        }
        
        /// <remarks/>
        public string ManufacturerPartID {
            get {
                return this.manufacturerPartIDField;
            }
            set {
                this.manufacturerPartIDField = value;
            }
        }
        
        /// <remarks/>
        public ManufacturerName ManufacturerName {
            get {
                return this.manufacturerNameField;
            }
            set {
                this.manufacturerNameField = value;
            }
        }
        
        /// <remarks/>
        public Country Country {
            get {
                return this.countryField;
            }
            set {
                this.countryField = value;
            }
        }
        
        /// <remarks/>
        [System.Xml.Serialization.XmlElementAttribute("SerialNumber")]
        public string[] SerialNumber {
            get {
                return this.serialNumberField;
            }
            set {
                this.serialNumberField = value;
            }
        }
        
        /// <remarks/>
        public string SupplierBatchID {
            get {
                return this.supplierBatchIDField;
            }
            set {
                this.supplierBatchIDField = value;
            }
        }
        
        /// <remarks/>
        public InvoiceDetailItemReferenceIndustry InvoiceDetailItemReferenceIndustry {
            get {
                return this.invoiceDetailItemReferenceIndustryField;
            }
            set {
                this.invoiceDetailItemReferenceIndustryField = value;
            }
        }
        
        /// <remarks/>
        [System.Xml.Serialization.XmlAttributeAttribute()]
        public string lineNumber {
            get {
                return this.lineNumberField;
            }
            set {
                this.lineNumberField = value;
            }
        }
        
        /// <remarks/>
        [System.Xml.Serialization.XmlAttributeAttribute()]
        public string serialNumber {
            get {
                return this.serialNumberField1;
            }
            set {
                this.serialNumberField1 = value;
            }
        }
    }
}

namespace PrineVia.CXml.V1_2_031.InvoiceDetail {
    /// <remarks/>
    [System.CodeDom.Compiler.GeneratedCodeAttribute("xsd", "4.6.1055.0")]
    [System.SerializableAttribute()]
    [System.Diagnostics.DebuggerStepThroughAttribute()]
    [System.ComponentModel.DesignerCategoryAttribute("code")]
    [System.Xml.Serialization.XmlTypeAttribute(AnonymousType = true, Namespace = "http://tempuri.org/InvoiceDetail")]
    [System.Xml.Serialization.XmlRootAttribute(Namespace = "http://tempuri.org/InvoiceDetail", IsNullable = false)]
    public class InvoiceDetailDiscount {
        private Money moneyField;

        private Distribution[] distributionField;

        private string percentageRateField;

        /// <remarks/>
        public Money Money {
            get {
                return this.moneyField;
            }
            set {
                this.moneyField = value;
            }
        }

        /// <remarks/>
        [System.Xml.Serialization.XmlElementAttribute("Distribution")]
        public Distribution[] Distribution {
            get {
                return this.distributionField;
            }
            set {
                this.distributionField = value;
            }
        }

        /// <remarks/>
        [System.Xml.Serialization.XmlAttributeAttribute()]
        public string percentageRate {
            get {
                return this.percentageRateField;
            }
            set {
                this.percentageRateField = value;
            }
        }
    }
}

namespace PrineVia.Global.ZalrariaEBill {
    using System.Xml.Serialization;


    [System.Serializable()]
    [System.CodeDom.Compiler.GeneratedCodeAttribute("xsd", "4.6.1055.0")]
    [System.Diagnostics.DebuggerStepThroughAttribute()]
    [System.ComponentModel.DesignerCategoryAttribute("code")]
    public class AppendixType {
        
        private AppendixTypeDocument[] documentField;
        
        [System.Xml.Serialization.XmlElementAttribute("Document")]
        public AppendixTypeDocument[] Document {
            get {
                return this.documentField;
            }
            set {
                this.documentField = value;
            }
        }
    }

    [System.Serializable()]
    [System.CodeDom.Compiler.GeneratedCodeAttribute("xsd", "4.6.1055.0")]
    [System.Diagnostics.DebuggerStepThroughAttribute()]
    [System.ComponentModel.DesignerCategoryAttribute("code")]
    public class TaxType {
        
        private TaxDetailType[] taxDetailField;
        
        private decimal totalTaxField;
        
        [System.Xml.Serialization.XmlElementAttribute("TaxDetail")]
        public TaxDetailType[] TaxDetail {
            get {
                return this.taxDetailField;
            }
            set {
                this.taxDetailField = value;
            }
        }
        
        public decimal TotalTax {
            get {
                return this.totalTaxField;
            }
            set {
                this.totalTaxField = value;
            }
        }
    }
    
    [System.Serializable()]
    [System.CodeDom.Compiler.GeneratedCodeAttribute("xsd", "4.6.1055.0")]
    [System.Diagnostics.DebuggerStepThroughAttribute()]
    [System.ComponentModel.DesignerCategoryAttribute("code")]
    public class TaxDetailType {
        
        private decimal rateField;
        
        private decimal amountField;
        
        private decimal baseAmountInclusiveTaxField;
        
        private bool baseAmountInclusiveTaxFieldSpecified;
        
        private decimal baseAmountExclusiveTaxField;
        
        public decimal Rate {
            get {
                return this.rateField;
            }
            set {
                this.rateField = value;
            }
        }
        
        public decimal Amount {
            get {
                return this.amountField;
            }
            set {
                this.amountField = value;
            }
        }
        
        public decimal BaseAmountInclusiveTax {
            get {
                return this.baseAmountInclusiveTaxField;
            }
            set {
                this.baseAmountInclusiveTaxField = value;
            }
        }
        
        [System.Xml.Serialization.XmlIgnoreAttribute()]
        public bool BaseAmountInclusiveTaxSpecified {
            get {
                return this.baseAmountInclusiveTaxFieldSpecified;
            }
            set {
                this.baseAmountInclusiveTaxFieldSpecified = value;
            }
        }
        
        public decimal BaseAmountExclusiveTax {
            get {
                return this.baseAmountExclusiveTaxField;
            }
            set {
                this.baseAmountExclusiveTaxField = value;
            }
        }
    }
}

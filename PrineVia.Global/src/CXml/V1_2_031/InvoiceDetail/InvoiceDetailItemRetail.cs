using System.CodeDom.Compiler;
using System.Xml.Serialization;


namespace PrineVia.CXml.V1_2_031.InvoiceDetail {
    
    
    [System.CodeDom.Compiler.GeneratedCodeAttribute("xsd", "4.6.1055.0")]
    [System.SerializableAttribute()]
    [System.Diagnostics.DebuggerStepThroughAttribute()]
    [System.ComponentModel.DesignerCategoryAttribute("code")]
    [System.Xml.Serialization.XmlTypeAttribute(AnonymousType=true, Namespace="http://tempuri.org/InvoiceDetail")]
    [System.Xml.Serialization.XmlRootAttribute(Namespace="http://tempuri.org/InvoiceDetail", IsNullable=false)]
    public class InvoiceDetailItemRetail {
        
        private AdditionalPrices additionalPricesField;
        
        private TotalRetailAmount totalRetailAmountField;
        
        private ItemIndicator[] itemIndicatorField;
        
        private string promotionDealIDField;
        
        private string promotionVariantIDField;
        
        public AdditionalPrices AdditionalPrices {
            get {
                return this.additionalPricesField;
            }
            set {
                this.additionalPricesField = value;
            }
        }
        
        public TotalRetailAmount TotalRetailAmount {
            get {
                return this.totalRetailAmountField;
            }
            set {
                this.totalRetailAmountField = value;
            }
        }
        
        [System.Xml.Serialization.XmlElementAttribute("ItemIndicator")]
        public ItemIndicator[] ItemIndicator {
            get {
                return this.itemIndicatorField;
            }
            set {
                this.itemIndicatorField = value;
            }
        }
        
        public string PromotionDealID {
            get {
                return this.promotionDealIDField;
            }
            set {
                this.promotionDealIDField = value;
            }
        }
        
        public string PromotionVariantID {
            get {
                return this.promotionVariantIDField;
            }
            set {
                this.promotionVariantIDField = value;
            }
        }
    }
}

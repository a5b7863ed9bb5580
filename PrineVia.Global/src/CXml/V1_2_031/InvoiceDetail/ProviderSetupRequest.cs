using System.CodeDom.Compiler;
using System.Xml.Serialization;


namespace PrineVia.CXml.V1_2_031.InvoiceDetail {
    
    
    [System.CodeDom.Compiler.GeneratedCodeAttribute("xsd", "4.6.1055.0")]
    [System.SerializableAttribute()]
    [System.Diagnostics.DebuggerStepThroughAttribute()]
    [System.ComponentModel.DesignerCategoryAttribute("code")]
    [System.Xml.Serialization.XmlTypeAttribute(AnonymousType=true, Namespace="http://tempuri.org/InvoiceDetail")]
    [System.Xml.Serialization.XmlRootAttribute(Namespace="http://tempuri.org/InvoiceDetail", IsNullable=false)]
    public class ProviderSetupRequest {
        
        private string originatorCookieField;
        
        private BrowserFormPost browserFormPostField;
        
        private Followup followupField;
        
        private string selectedServiceField;
        
        private Extrinsic[] extrinsicField;
        
        public string OriginatorCookie {
            get {
                return this.originatorCookieField;
            }
            set {
                this.originatorCookieField = value;
            }
        }
        
        public BrowserFormPost BrowserFormPost {
            get {
                return this.browserFormPostField;
            }
            set {
                this.browserFormPostField = value;
            }
        }
        
        public Followup Followup {
            get {
                return this.followupField;
            }
            set {
                this.followupField = value;
            }
        }
        
        public string SelectedService {
            get {
                return this.selectedServiceField;
            }
            set {
                this.selectedServiceField = value;
            }
        }
        
        [System.Xml.Serialization.XmlElementAttribute("Extrinsic")]
        public Extrinsic[] Extrinsic {
            get {
                return this.extrinsicField;
            }
            set {
                this.extrinsicField = value;
            }
        }
    }
}

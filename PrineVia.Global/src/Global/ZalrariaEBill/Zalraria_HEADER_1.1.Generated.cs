namespace PrineVia.Global.ZalrariaEBill {
    using System.Xml.Serialization;


    [System.Serializable()]
    [System.CodeDom.Compiler.GeneratedCodeAttribute("xsd", "4.6.1055.0")]
    [System.Diagnostics.DebuggerStepThroughAttribute()]
    [System.ComponentModel.DesignerCategoryAttribute("code")]
    public class HeaderType {
        
        private string fromField;
        
        private HeaderTypeTO toField;
        
        private HeaderTypeMessageType messageTypeField;
        
        private decimal versionField;
        
        private string softwareNameField;
        
        private string softwareVersionField;
        
        public string From {
            get {
                return this.fromField;
            }
            set {
                this.fromField = value;
            }
        }
        
        public HeaderTypeTO To {
            get {
                return this.toField;
            }
            set {
                this.toField = value;
            }
        }
        
        public HeaderTypeMessageType MessageType {
            get {
                return this.messageTypeField;
            }
            set {
                this.messageTypeField = value;
            }
        }
        
        public decimal Version {
            get {
                return this.versionField;
            }
            set {
                this.versionField = value;
            }
        }
        
        public string SoftwareName {
            get {
                return this.softwareNameField;
            }
            set {
                this.softwareNameField = value;
            }
        }
        
        public string SoftwareVersion {
            get {
                return this.softwareVersionField;
            }
            set {
                this.softwareVersionField = value;
            }
        }
    }
}

using System.CodeDom.Compiler;
using System.Xml.Serialization;


namespace PrineVia.CXml.V1_2_031.InvoiceDetail {
    
    
    [System.CodeDom.Compiler.GeneratedCodeAttribute("xsd", "4.6.1055.0")]
    [System.SerializableAttribute()]
    [System.Diagnostics.DebuggerStepThroughAttribute()]
    [System.ComponentModel.DesignerCategoryAttribute("code")]
    [System.Xml.Serialization.XmlTypeAttribute(AnonymousType=true, Namespace="http://tempuri.org/InvoiceDetail")]
    [System.Xml.Serialization.XmlRootAttribute(Namespace="http://tempuri.org/InvoiceDetail", IsNullable=false)]
    public class InvoiceLaborDetail {
        
        private Contractor contractorField;
        
        private JobDescription jobDescriptionField;
        
        private Supervisor supervisorField;
        
        private WorkLocation workLocationField;
        
        private InvoiceTimeCardDetail invoiceTimeCardDetailField;
        
        public Contractor Contractor {
            get {
                return this.contractorField;
            }
            set {
                this.contractorField = value;
            }
        }
        
        public JobDescription JobDescription {
            get {
                return this.jobDescriptionField;
            }
            set {
                this.jobDescriptionField = value;
            }
        }
        
        public Supervisor Supervisor {
            get {
                return this.supervisorField;
            }
            set {
                this.supervisorField = value;
            }
        }
        
        public WorkLocation WorkLocation {
            get {
                return this.workLocationField;
            }
            set {
                this.workLocationField = value;
            }
        }
        
        public InvoiceTimeCardDetail InvoiceTimeCardDetail {
            get {
                return this.invoiceTimeCardDetailField;
            }
            set {
                this.invoiceTimeCardDetailField = value;
            }
        }
    }
}

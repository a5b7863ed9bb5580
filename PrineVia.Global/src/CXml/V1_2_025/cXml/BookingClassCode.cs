using System;
using System.Xml.Serialization;

namespace PrineVia.CXml.V1_2_025.cXml
{
    [Serializable()]
    [System.CodeDom.Compiler.GeneratedCode("xsd", "4.6.1055.0")]
    [System.Diagnostics.DebuggerStepThrough]
    [System.ComponentModel.DesignerCategory("code")]
    [XmlType(AnonymousType = true, Namespace = "http://tempuri.org/cXML")]
    [XmlRoot(Namespace = "http://tempuri.org/cXML", IsNullable = false)]
    public class BookingClassCode
    {
        private Description descriptionField;

        private string domainField;

        private string codeField;

        public Description Description
        {
            get
            {
                return descriptionField;
            }
            set
            {
                descriptionField = value;
            }
        }

        [XmlAttribute]
        public string domain
        {
            get
            {
                return domainField;
            }
            set
            {
                domainField = value;
            }
        }

        [XmlAttribute]
        public string code
        {
            get
            {
                return codeField;
            }
            set
            {
                codeField = value;
            }
        }
    }
}

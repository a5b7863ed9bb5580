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
    public class PolicyViolation
    {
        private Description descriptionField;

        private PolicyViolationJustification policyViolationJustificationField;

        private Comments commentsField;

        private PolicyViolationLevel levelField;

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

        public PolicyViolationJustification PolicyViolationJustification
        {
            get
            {
                return policyViolationJustificationField;
            }
            set
            {
                policyViolationJustificationField = value;
            }
        }

        public Comments Comments
        {
            get
            {
                return commentsField;
            }
            set
            {
                commentsField = value;
            }
        }

        [XmlAttribute]
        public PolicyViolationLevel level
        {
            get
            {
                return levelField;
            }
            set
            {
                levelField = value;
            }
        }
    }
}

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
    public class AssetInfo
    {
        private Extrinsic[] extrinsicField;

        private string tagNumberField;

        private string serialNumberField;

        private string locationField;

        [XmlElement("Extrinsic")]
        public Extrinsic[] Extrinsic
        {
            get
            {
                return extrinsicField;
            }
            set
            {
                extrinsicField = value;
            }
        }

        [XmlAttribute]
        public string tagNumber
        {
            get
            {
                return tagNumberField;
            }
            set
            {
                tagNumberField = value;
            }
        }

        [XmlAttribute]
        public string serialNumber
        {
            get
            {
                return serialNumberField;
            }
            set
            {
                serialNumberField = value;
            }
        }

        [XmlAttribute]
        public string location
        {
            get
            {
                return locationField;
            }
            set
            {
                locationField = value;
            }
        }
    }
}

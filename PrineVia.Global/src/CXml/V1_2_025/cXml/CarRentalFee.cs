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
    public class CarRentalFee
    {
        private Total totalField;

        private Rate[] rateField;

        private CarRentalFeeType typeField;

        public CarRentalFee()
        {
            this.typeField = CarRentalFeeType.baseRate;
        }

        public Total Total
        {
            get
            {
                return totalField;
            }
            set
            {
                totalField = value;
            }
        }

        [XmlElement("Rate")]
        public Rate[] Rate
        {
            get
            {
                return rateField;
            }
            set
            {
                rateField = value;
            }
        }

        [XmlAttribute]
        [System.ComponentModel.DefaultValueAttribute(CarRentalFeeType.baseRate)]
        public CarRentalFeeType type
        {
            get
            {
                return typeField;
            }
            set
            {
                typeField = value;
            }
        }
    }
}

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
    public class RoomType
    {
        private Description descriptionField;

        private Amenities[] amenitiesField;

        private RoomTypeSmoking smokingField;

        private string numberOfBedField;

        private RoomTypeBedType bedTypeField;

        private bool bedTypeFieldSpecified;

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

        [XmlElement("Amenities")]
        public Amenities[] Amenities
        {
            get
            {
                return amenitiesField;
            }
            set
            {
                amenitiesField = value;
            }
        }

        [XmlAttribute]
        public RoomTypeSmoking smoking
        {
            get
            {
                return smokingField;
            }
            set
            {
                smokingField = value;
            }
        }

        [XmlAttribute]
        public string numberOfBed
        {
            get
            {
                return numberOfBedField;
            }
            set
            {
                numberOfBedField = value;
            }
        }

        [XmlAttribute]
        public RoomTypeBedType bedType
        {
            get
            {
                return bedTypeField;
            }
            set
            {
                bedTypeField = value;
            }
        }

        [XmlIgnore]
        public bool bedTypeSpecified
        {
            get
            {
                return bedTypeFieldSpecified;
            }
            set
            {
                bedTypeFieldSpecified = value;
            }
        }
    }
}

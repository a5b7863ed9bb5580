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
    public class RailLeg
    {
        private Vendor vendorField;

        private RailLegOrigin railLegOriginField;

        private RailLegDestination railLegDestinationField;

        private BookingClassCode bookingClassCodeField;

        private Rate rateField;

        private Meal[] mealField;

        private string travelSegmentField;

        private string departureTimeField;

        private string arrivalTimeField;

        private string trainNumberField;

        private string seatNumberField;

        private RailLegCarType carTypeField;

        private bool carTypeFieldSpecified;

        public Vendor Vendor
        {
            get
            {
                return vendorField;
            }
            set
            {
                vendorField = value;
            }
        }

        public RailLegOrigin RailLegOrigin
        {
            get
            {
                return railLegOriginField;
            }
            set
            {
                railLegOriginField = value;
            }
        }

        public RailLegDestination RailLegDestination
        {
            get
            {
                return railLegDestinationField;
            }
            set
            {
                railLegDestinationField = value;
            }
        }

        public BookingClassCode BookingClassCode
        {
            get
            {
                return bookingClassCodeField;
            }
            set
            {
                bookingClassCodeField = value;
            }
        }

        public Rate Rate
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

        [XmlElement("Meal")]
        public Meal[] Meal
        {
            get
            {
                return mealField;
            }
            set
            {
                mealField = value;
            }
        }

        [XmlAttribute]
        public string travelSegment
        {
            get
            {
                return travelSegmentField;
            }
            set
            {
                travelSegmentField = value;
            }
        }

        [XmlAttribute]
        public string departureTime
        {
            get
            {
                return departureTimeField;
            }
            set
            {
                departureTimeField = value;
            }
        }

        [XmlAttribute]
        public string arrivalTime
        {
            get
            {
                return arrivalTimeField;
            }
            set
            {
                arrivalTimeField = value;
            }
        }

        [XmlAttribute]
        public string trainNumber
        {
            get
            {
                return trainNumberField;
            }
            set
            {
                trainNumberField = value;
            }
        }

        [XmlAttribute]
        public string seatNumber
        {
            get
            {
                return seatNumberField;
            }
            set
            {
                seatNumberField = value;
            }
        }

        [XmlAttribute]
        public RailLegCarType carType
        {
            get
            {
                return carTypeField;
            }
            set
            {
                carTypeField = value;
            }
        }

        [XmlIgnore]
        public bool carTypeSpecified
        {
            get
            {
                return carTypeFieldSpecified;
            }
            set
            {
                carTypeFieldSpecified = value;
            }
        }
    }
}

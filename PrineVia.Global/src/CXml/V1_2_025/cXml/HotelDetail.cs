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
    public class HotelDetail
    {
        private Vendor vendorField;

        private Address addressField;

        private RoomType roomTypeField;

        private BookingClassCode bookingClassCodeField;

        private Meal[] mealField;

        private Rate[] rateField;

        private AvailablePrice[] availablePriceField;

        private string travelSegmentField;

        private string arrivalTimeField;

        private string departureTimeField;

        private string checkinTimeField;

        private string checkoutTimeField;

        private HotelDetailEarlyCheckinAllowed earlyCheckinAllowedField;

        private bool earlyCheckinAllowedFieldSpecified;

        private HotelDetailLateCheckoutAllowed lateCheckoutAllowedField;

        private bool lateCheckoutAllowedFieldSpecified;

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

        public Address Address
        {
            get
            {
                return addressField;
            }
            set
            {
                addressField = value;
            }
        }

        public RoomType RoomType
        {
            get
            {
                return roomTypeField;
            }
            set
            {
                roomTypeField = value;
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

        [XmlElement("AvailablePrice")]
        public AvailablePrice[] AvailablePrice
        {
            get
            {
                return availablePriceField;
            }
            set
            {
                availablePriceField = value;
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
        public string checkinTime
        {
            get
            {
                return checkinTimeField;
            }
            set
            {
                checkinTimeField = value;
            }
        }

        [XmlAttribute]
        public string checkoutTime
        {
            get
            {
                return checkoutTimeField;
            }
            set
            {
                checkoutTimeField = value;
            }
        }

        [XmlAttribute]
        public HotelDetailEarlyCheckinAllowed earlyCheckinAllowed
        {
            get
            {
                return earlyCheckinAllowedField;
            }
            set
            {
                earlyCheckinAllowedField = value;
            }
        }

        [XmlIgnore]
        public bool earlyCheckinAllowedSpecified
        {
            get
            {
                return earlyCheckinAllowedFieldSpecified;
            }
            set
            {
                earlyCheckinAllowedFieldSpecified = value;
            }
        }

        [XmlAttribute]
        public HotelDetailLateCheckoutAllowed lateCheckoutAllowed
        {
            get
            {
                return lateCheckoutAllowedField;
            }
            set
            {
                lateCheckoutAllowedField = value;
            }
        }

        [XmlIgnore]
        public bool lateCheckoutAllowedSpecified
        {
            get
            {
                return lateCheckoutAllowedFieldSpecified;
            }
            set
            {
                lateCheckoutAllowedFieldSpecified = value;
            }
        }
    }
}

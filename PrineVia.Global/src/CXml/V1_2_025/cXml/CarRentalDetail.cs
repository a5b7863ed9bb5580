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
    public class CarRentalDetail
    {
        private Vendor vendorField;

        private CarRentalPickup carRentalPickupField;

        private CarRentalDropoff carRentalDropoffField;

        private BookingClassCode bookingClassCodeField;

        private CarRentalFee[] carRentalFeeField;

        private LimitedMileage limitedMileageField;

        private AvailablePrice[] availablePriceField;

        private string travelSegmentField;

        private string pickupTimeField;

        private string dropoffTimeField;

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

        public CarRentalPickup CarRentalPickup
        {
            get
            {
                return carRentalPickupField;
            }
            set
            {
                carRentalPickupField = value;
            }
        }

        public CarRentalDropoff CarRentalDropoff
        {
            get
            {
                return carRentalDropoffField;
            }
            set
            {
                carRentalDropoffField = value;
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

        [XmlElement("CarRentalFee")]
        public CarRentalFee[] CarRentalFee
        {
            get
            {
                return carRentalFeeField;
            }
            set
            {
                carRentalFeeField = value;
            }
        }

        public LimitedMileage LimitedMileage
        {
            get
            {
                return limitedMileageField;
            }
            set
            {
                limitedMileageField = value;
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
        public string pickupTime
        {
            get
            {
                return pickupTimeField;
            }
            set
            {
                pickupTimeField = value;
            }
        }

        [XmlAttribute]
        public string dropoffTime
        {
            get
            {
                return dropoffTimeField;
            }
            set
            {
                dropoffTimeField = value;
            }
        }
    }
}

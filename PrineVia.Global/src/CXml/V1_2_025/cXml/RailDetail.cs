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
    public class RailDetail
    {
        private TripType tripTypeField;

        private RailLeg[] railLegField;

        private AvailablePrice[] availablePriceField;

        private Penalty penaltyField;

        public TripType TripType
        {
            get
            {
                return tripTypeField;
            }
            set
            {
                tripTypeField = value;
            }
        }

        [XmlElement("RailLeg")]
        public RailLeg[] RailLeg
        {
            get
            {
                return railLegField;
            }
            set
            {
                railLegField = value;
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

        public Penalty Penalty
        {
            get
            {
                return penaltyField;
            }
            set
            {
                penaltyField = value;
            }
        }
    }
}

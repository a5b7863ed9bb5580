namespace PrineVia.CXml.V1_2_031.InvoiceDetail
{
    using System.Xml.Serialization;

    [System.CodeDom.Compiler.GeneratedCodeAttribute("xsd", "4.6.1055.0")]
    [System.SerializableAttribute()]
    [System.Diagnostics.DebuggerStepThroughAttribute()]
    [System.ComponentModel.DesignerCategoryAttribute("code")]
    [System.Xml.Serialization.XmlTypeAttribute(AnonymousType = true, Namespace = "http://tempuri.org/InvoiceDetail")]
    [System.Xml.Serialization.XmlRootAttribute(Namespace = "http://tempuri.org/InvoiceDetail", IsNullable = false)]
    public class Correspondent
    {

        private Contact[] contactField;

        private Extrinsic[] extrinsicField;

        private string preferredLanguageField;

        [System.Xml.Serialization.XmlElementAttribute("Contact")]
        public Contact[] Contact
        {
            get
            {
                return this.contactField;
            }
            set
            {
                this.contactField = value;
            }
        }

        [System.Xml.Serialization.XmlElementAttribute("Extrinsic")]
        public Extrinsic[] Extrinsic
        {
            get
            {
                return this.extrinsicField;
            }
            set
            {
                this.extrinsicField = value;
            }
        }

        [System.Xml.Serialization.XmlAttributeAttribute()]
        public string preferredLanguage
        {
            get
            {
                return this.preferredLanguageField;
            }
            set
            {
                this.preferredLanguageField = value;
            }
        }
    }

    [System.CodeDom.Compiler.GeneratedCodeAttribute("xsd", "4.6.1055.0")]
    [System.SerializableAttribute()]
    [System.Diagnostics.DebuggerStepThroughAttribute()]
    [System.ComponentModel.DesignerCategoryAttribute("code")]
    [System.Xml.Serialization.XmlTypeAttribute(AnonymousType = true, Namespace = "http://tempuri.org/InvoiceDetail")]
    [System.Xml.Serialization.XmlRootAttribute(Namespace = "http://tempuri.org/InvoiceDetail", IsNullable = false)]
    public class InvoiceDetailRequest
    {

        private InvoiceDetailRequestHeader invoiceDetailRequestHeaderField;

        private object[] itemsField;

        private InvoiceDetailSummary invoiceDetailSummaryField;

        public InvoiceDetailRequestHeader InvoiceDetailRequestHeader
        {
            get
            {
                return this.invoiceDetailRequestHeaderField;
            }
            set
            {
                this.invoiceDetailRequestHeaderField = value;
            }
        }

        [System.Xml.Serialization.XmlElementAttribute("InvoiceDetailHeaderOrder", typeof(InvoiceDetailHeaderOrder))]
        [System.Xml.Serialization.XmlElementAttribute("InvoiceDetailOrder", typeof(InvoiceDetailOrder))]
        public object[] Items
        {
            get
            {
                return this.itemsField;
            }
            set
            {
                this.itemsField = value;
            }
        }

        public InvoiceDetailSummary InvoiceDetailSummary
        {
            get
            {
                return this.invoiceDetailSummaryField;
            }
            set
            {
                this.invoiceDetailSummaryField = value;
            }
        }
    }

    [System.CodeDom.Compiler.GeneratedCodeAttribute("xsd", "4.6.1055.0")]
    [System.SerializableAttribute()]
    [System.Diagnostics.DebuggerStepThroughAttribute()]
    [System.ComponentModel.DesignerCategoryAttribute("code")]
    [System.Xml.Serialization.XmlTypeAttribute(AnonymousType = true, Namespace = "http://tempuri.org/InvoiceDetail")]
    [System.Xml.Serialization.XmlRootAttribute(Namespace = "http://tempuri.org/InvoiceDetail", IsNullable = false)]
    public class InvoiceDetailRequestHeader
    {

        private InvoiceDetailHeaderIndicator invoiceDetailHeaderIndicatorField;

        private InvoiceDetailLineIndicator invoiceDetailLineIndicatorField;

        private InvoicePartner[] invoicePartnerField;

        private DocumentReference documentReferenceField;

        private InvoiceIDInfo invoiceIDInfoField;

        private PaymentProposalIDInfo paymentProposalIDInfoField;

        private InvoiceDetailShipping invoiceDetailShippingField;

        private ShipNoticeIDInfo shipNoticeIDInfoField;

        private object[] itemsField;

        private Period periodField;

        private Comments commentsField;

        private IdReference[] idReferenceField;

        private Extrinsic[] extrinsicField;

        private string invoiceIDField;

        private InvoiceDetailRequestHeaderIsInformationOnly isInformationOnlyField;

        private bool isInformationOnlyFieldSpecified;

        private InvoiceDetailRequestHeaderPurpose purposeField;

        private InvoiceDetailRequestHeaderOperation operationField;

        private string invoiceDateField;

        private InvoiceDetailRequestHeaderInvoiceOrigin invoiceOriginField;

        private bool invoiceOriginFieldSpecified;

        private InvoiceDetailRequestHeaderIsERS isERSField;

        private bool isERSFieldSpecified;

        public InvoiceDetailRequestHeader()
        {
            this.purposeField = InvoiceDetailRequestHeaderPurpose.standard;
            this.operationField = InvoiceDetailRequestHeaderOperation.@new;
        }

        public InvoiceDetailHeaderIndicator InvoiceDetailHeaderIndicator
        {
            get
            {
                return this.invoiceDetailHeaderIndicatorField;
            }
            set
            {
                this.invoiceDetailHeaderIndicatorField = value;
            }
        }

        public InvoiceDetailLineIndicator InvoiceDetailLineIndicator
        {
            get
            {
                return this.invoiceDetailLineIndicatorField;
            }
            set
            {
                this.invoiceDetailLineIndicatorField = value;
            }
        }

        [System.Xml.Serialization.XmlElementAttribute("InvoicePartner")]
        public InvoicePartner[] InvoicePartner
        {
            get
            {
                return this.invoicePartnerField;
            }
            set
            {
                this.invoicePartnerField = value;
            }
        }

        public DocumentReference DocumentReference
        {
            get
            {
                return this.documentReferenceField;
            }
            set
            {
                this.documentReferenceField = value;
            }
        }

        public InvoiceIDInfo InvoiceIDInfo
        {
            get
            {
                return this.invoiceIDInfoField;
            }
            set
            {
                this.invoiceIDInfoField = value;
            }
        }

        public PaymentProposalIDInfo PaymentProposalIDInfo
        {
            get
            {
                return this.paymentProposalIDInfoField;
            }
            set
            {
                this.paymentProposalIDInfoField = value;
            }
        }

        public InvoiceDetailShipping InvoiceDetailShipping
        {
            get
            {
                return this.invoiceDetailShippingField;
            }
            set
            {
                this.invoiceDetailShippingField = value;
            }
        }

        public ShipNoticeIDInfo ShipNoticeIDInfo
        {
            get
            {
                return this.shipNoticeIDInfoField;
            }
            set
            {
                this.shipNoticeIDInfoField = value;
            }
        }

        [System.Xml.Serialization.XmlElementAttribute("InvoiceDetailPaymentTerm", typeof(InvoiceDetailPaymentTerm))]
        [System.Xml.Serialization.XmlElementAttribute("PaymentTerm", typeof(PaymentTerm))]
        public object[] Items
        {
            get
            {
                return this.itemsField;
            }
            set
            {
                this.itemsField = value;
            }
        }

        public Period Period
        {
            get
            {
                return this.periodField;
            }
            set
            {
                this.periodField = value;
            }
        }

        public Comments Comments
        {
            get
            {
                return this.commentsField;
            }
            set
            {
                this.commentsField = value;
            }
        }

        [System.Xml.Serialization.XmlElementAttribute("IdReference")]
        public IdReference[] IdReference
        {
            get
            {
                return this.idReferenceField;
            }
            set
            {
                this.idReferenceField = value;
            }
        }

        [System.Xml.Serialization.XmlElementAttribute("Extrinsic")]
        public Extrinsic[] Extrinsic
        {
            get
            {
                return this.extrinsicField;
            }
            set
            {
                this.extrinsicField = value;
            }
        }

        [System.Xml.Serialization.XmlAttributeAttribute()]
        public string invoiceID
        {
            get
            {
                return this.invoiceIDField;
            }
            set
            {
                this.invoiceIDField = value;
            }
        }

        [System.Xml.Serialization.XmlAttributeAttribute()]
        public InvoiceDetailRequestHeaderIsInformationOnly isInformationOnly
        {
            get
            {
                return this.isInformationOnlyField;
            }
            set
            {
                this.isInformationOnlyField = value;
            }
        }

        [System.Xml.Serialization.XmlIgnoreAttribute()]
        public bool isInformationOnlySpecified
        {
            get
            {
                return this.isInformationOnlyFieldSpecified;
            }
            set
            {
                this.isInformationOnlyFieldSpecified = value;
            }
        }

        [System.Xml.Serialization.XmlAttributeAttribute()]
        [System.ComponentModel.DefaultValueAttribute(InvoiceDetailRequestHeaderPurpose.standard)]
        public InvoiceDetailRequestHeaderPurpose purpose
        {
            get
            {
                return this.purposeField;
            }
            set
            {
                this.purposeField = value;
            }
        }

        [System.Xml.Serialization.XmlAttributeAttribute()]
        [System.ComponentModel.DefaultValueAttribute(InvoiceDetailRequestHeaderOperation.@new)]
        public InvoiceDetailRequestHeaderOperation operation
        {
            get
            {
                return this.operationField;
            }
            set
            {
                this.operationField = value;
            }
        }

        [System.Xml.Serialization.XmlAttributeAttribute()]
        public string invoiceDate
        {
            get
            {
                return this.invoiceDateField;
            }
            set
            {
                this.invoiceDateField = value;
            }
        }

        [System.Xml.Serialization.XmlAttributeAttribute()]
        public InvoiceDetailRequestHeaderInvoiceOrigin invoiceOrigin
        {
            get
            {
                return this.invoiceOriginField;
            }
            set
            {
                this.invoiceOriginField = value;
            }
        }

        [System.Xml.Serialization.XmlIgnoreAttribute()]
        public bool invoiceOriginSpecified
        {
            get
            {
                return this.invoiceOriginFieldSpecified;
            }
            set
            {
                this.invoiceOriginFieldSpecified = value;
            }
        }

        [System.Xml.Serialization.XmlAttributeAttribute()]
        public InvoiceDetailRequestHeaderIsERS isERS
        {
            get
            {
                return this.isERSField;
            }
            set
            {
                this.isERSField = value;
            }
        }

        [System.Xml.Serialization.XmlIgnoreAttribute()]
        public bool isERSSpecified
        {
            get
            {
                return this.isERSFieldSpecified;
            }
            set
            {
                this.isERSFieldSpecified = value;
            }
        }
    }

    [System.CodeDom.Compiler.GeneratedCodeAttribute("xsd", "4.6.1055.0")]
    [System.SerializableAttribute()]
    [System.Diagnostics.DebuggerStepThroughAttribute()]
    [System.ComponentModel.DesignerCategoryAttribute("code")]
    [System.Xml.Serialization.XmlTypeAttribute(AnonymousType = true, Namespace = "http://tempuri.org/InvoiceDetail")]
    [System.Xml.Serialization.XmlRootAttribute(Namespace = "http://tempuri.org/InvoiceDetail", IsNullable = false)]
    public class InvoiceDetailHeaderIndicator
    {

        private InvoiceDetailHeaderIndicatorIsHeaderInvoice isHeaderInvoiceField;

        private bool isHeaderInvoiceFieldSpecified;

        private InvoiceDetailHeaderIndicatorIsVatRecoverable isVatRecoverableField;

        private bool isVatRecoverableFieldSpecified;

        private InvoiceDetailHeaderIndicatorIsPriceBasedLineLevelCreditMemo isPriceBasedLineLevelCreditMemoField;

        private bool isPriceBasedLineLevelCreditMemoFieldSpecified;

        [System.Xml.Serialization.XmlAttributeAttribute()]
        public InvoiceDetailHeaderIndicatorIsHeaderInvoice isHeaderInvoice
        {
            get
            {
                return this.isHeaderInvoiceField;
            }
            set
            {
                this.isHeaderInvoiceField = value;
            }
        }

        [System.Xml.Serialization.XmlIgnoreAttribute()]
        public bool isHeaderInvoiceSpecified
        {
            get
            {
                return this.isHeaderInvoiceFieldSpecified;
            }
            set
            {
                this.isHeaderInvoiceFieldSpecified = value;
            }
        }

        [System.Xml.Serialization.XmlAttributeAttribute()]
        public InvoiceDetailHeaderIndicatorIsVatRecoverable isVatRecoverable
        {
            get
            {
                return this.isVatRecoverableField;
            }
            set
            {
                this.isVatRecoverableField = value;
            }
        }

        [System.Xml.Serialization.XmlIgnoreAttribute()]
        public bool isVatRecoverableSpecified
        {
            get
            {
                return this.isVatRecoverableFieldSpecified;
            }
            set
            {
                this.isVatRecoverableFieldSpecified = value;
            }
        }

        [System.Xml.Serialization.XmlAttributeAttribute()]
        public InvoiceDetailHeaderIndicatorIsPriceBasedLineLevelCreditMemo isPriceBasedLineLevelCreditMemo
        {
            get
            {
                return this.isPriceBasedLineLevelCreditMemoField;
            }
            set
            {
                this.isPriceBasedLineLevelCreditMemoField = value;
            }
        }

        [System.Xml.Serialization.XmlIgnoreAttribute()]
        public bool isPriceBasedLineLevelCreditMemoSpecified
        {
            get
            {
                return this.isPriceBasedLineLevelCreditMemoFieldSpecified;
            }
            set
            {
                this.isPriceBasedLineLevelCreditMemoFieldSpecified = value;
            }
        }
    }

    [System.CodeDom.Compiler.GeneratedCodeAttribute("xsd", "4.6.1055.0")]
    [System.SerializableAttribute()]
    [System.Diagnostics.DebuggerStepThroughAttribute()]
    [System.ComponentModel.DesignerCategoryAttribute("code")]
    [System.Xml.Serialization.XmlTypeAttribute(AnonymousType = true, Namespace = "http://tempuri.org/InvoiceDetail")]
    [System.Xml.Serialization.XmlRootAttribute(Namespace = "http://tempuri.org/InvoiceDetail", IsNullable = false)]
    public class InvoiceDetailLineIndicator
    {

        private InvoiceDetailLineIndicatorIsTaxInLine isTaxInLineField;

        private bool isTaxInLineFieldSpecified;

        private InvoiceDetailLineIndicatorIsSpecialHandlingInLine isSpecialHandlingInLineField;

        private bool isSpecialHandlingInLineFieldSpecified;

        private InvoiceDetailLineIndicatorIsShippingInLine isShippingInLineField;

        private bool isShippingInLineFieldSpecified;

        private InvoiceDetailLineIndicatorIsDiscountInLine isDiscountInLineField;

        private bool isDiscountInLineFieldSpecified;

        private InvoiceDetailLineIndicatorIsAccountingInLine isAccountingInLineField;

        private bool isAccountingInLineFieldSpecified;

        [System.Xml.Serialization.XmlAttributeAttribute()]
        public InvoiceDetailLineIndicatorIsTaxInLine isTaxInLine
        {
            get
            {
                return this.isTaxInLineField;
            }
            set
            {
                this.isTaxInLineField = value;
            }
        }

        [System.Xml.Serialization.XmlIgnoreAttribute()]
        public bool isTaxInLineSpecified
        {
            get
            {
                return this.isTaxInLineFieldSpecified;
            }
            set
            {
                this.isTaxInLineFieldSpecified = value;
            }
        }

        [System.Xml.Serialization.XmlAttributeAttribute()]
        public InvoiceDetailLineIndicatorIsSpecialHandlingInLine isSpecialHandlingInLine
        {
            get
            {
                return this.isSpecialHandlingInLineField;
            }
            set
            {
                this.isSpecialHandlingInLineField = value;
            }
        }

        [System.Xml.Serialization.XmlIgnoreAttribute()]
        public bool isSpecialHandlingInLineSpecified
        {
            get
            {
                return this.isSpecialHandlingInLineFieldSpecified;
            }
            set
            {
                this.isSpecialHandlingInLineFieldSpecified = value;
            }
        }

        [System.Xml.Serialization.XmlAttributeAttribute()]
        public InvoiceDetailLineIndicatorIsShippingInLine isShippingInLine
        {
            get
            {
                return this.isShippingInLineField;
            }
            set
            {
                this.isShippingInLineField = value;
            }
        }

        [System.Xml.Serialization.XmlIgnoreAttribute()]
        public bool isShippingInLineSpecified
        {
            get
            {
                return this.isShippingInLineFieldSpecified;
            }
            set
            {
                this.isShippingInLineFieldSpecified = value;
            }
        }

        [System.Xml.Serialization.XmlAttributeAttribute()]
        public InvoiceDetailLineIndicatorIsDiscountInLine isDiscountInLine
        {
            get
            {
                return this.isDiscountInLineField;
            }
            set
            {
                this.isDiscountInLineField = value;
            }
        }

        [System.Xml.Serialization.XmlIgnoreAttribute()]
        public bool isDiscountInLineSpecified
        {
            get
            {
                return this.isDiscountInLineFieldSpecified;
            }
            set
            {
                this.isDiscountInLineFieldSpecified = value;
            }
        }

        [System.Xml.Serialization.XmlAttributeAttribute()]
        public InvoiceDetailLineIndicatorIsAccountingInLine isAccountingInLine
        {
            get
            {
                return this.isAccountingInLineField;
            }
            set
            {
                this.isAccountingInLineField = value;
            }
        }

        [System.Xml.Serialization.XmlIgnoreAttribute()]
        public bool isAccountingInLineSpecified
        {
            get
            {
                return this.isAccountingInLineFieldSpecified;
            }
            set
            {
                this.isAccountingInLineFieldSpecified = value;
            }
        }
    }

    [System.CodeDom.Compiler.GeneratedCodeAttribute("xsd", "4.6.1055.0")]
    [System.SerializableAttribute()]
    [System.Diagnostics.DebuggerStepThroughAttribute()]
    [System.ComponentModel.DesignerCategoryAttribute("code")]
    [System.Xml.Serialization.XmlTypeAttribute(AnonymousType = true, Namespace = "http://tempuri.org/InvoiceDetail")]
    [System.Xml.Serialization.XmlRootAttribute(Namespace = "http://tempuri.org/InvoiceDetail", IsNullable = false)]
    public class InvoiceDetailShipping
    {

        private Contact contactField;

        private Contact[] contact1Field;

        private CarrierIdentifier[] carrierIdentifierField;

        private ShipmentIdentifier[] shipmentIdentifierField;

        private DocumentReference documentReferenceField;

        private string shippingDateField;

        [System.Xml.Serialization.XmlElementAttribute(Order = 0)]
        public Contact Contact
        {
            get
            {
                return this.contactField;
            }
            set
            {
                this.contactField = value;
            }
        }

        [System.Xml.Serialization.XmlElementAttribute("Contact", Order = 1)]
        public Contact[] Contact1
        {
            get
            {
                return this.contact1Field;
            }
            set
            {
                this.contact1Field = value;
            }
        }

        [System.Xml.Serialization.XmlElementAttribute("CarrierIdentifier", Order = 2)]
        public CarrierIdentifier[] CarrierIdentifier
        {
            get
            {
                return this.carrierIdentifierField;
            }
            set
            {
                this.carrierIdentifierField = value;
            }
        }

        [System.Xml.Serialization.XmlElementAttribute("ShipmentIdentifier", Order = 3)]
        public ShipmentIdentifier[] ShipmentIdentifier
        {
            get
            {
                return this.shipmentIdentifierField;
            }
            set
            {
                this.shipmentIdentifierField = value;
            }
        }

        [System.Xml.Serialization.XmlElementAttribute(Order = 4)]
        public DocumentReference DocumentReference
        {
            get
            {
                return this.documentReferenceField;
            }
            set
            {
                this.documentReferenceField = value;
            }
        }

        [System.Xml.Serialization.XmlAttributeAttribute()]
        public string shippingDate
        {
            get
            {
                return this.shippingDateField;
            }
            set
            {
                this.shippingDateField = value;
            }
        }
    }

    [System.CodeDom.Compiler.GeneratedCodeAttribute("xsd", "4.6.1055.0")]
    [System.SerializableAttribute()]
    [System.Diagnostics.DebuggerStepThroughAttribute()]
    [System.ComponentModel.DesignerCategoryAttribute("code")]
    [System.Xml.Serialization.XmlTypeAttribute(AnonymousType = true, Namespace = "http://tempuri.org/InvoiceDetail")]
    [System.Xml.Serialization.XmlRootAttribute(Namespace = "http://tempuri.org/InvoiceDetail", IsNullable = false)]
    public class InvoiceDetailOrderInfo
    {

        private object[] itemsField;

        [System.Xml.Serialization.XmlElementAttribute("MasterAgreementIDInfo", typeof(MasterAgreementIDInfo))]
        [System.Xml.Serialization.XmlElementAttribute("MasterAgreementReference", typeof(MasterAgreementReference))]
        [System.Xml.Serialization.XmlElementAttribute("OrderIDInfo", typeof(OrderIDInfo))]
        [System.Xml.Serialization.XmlElementAttribute("OrderReference", typeof(OrderReference))]
        [System.Xml.Serialization.XmlElementAttribute("SupplierOrderInfo", typeof(SupplierOrderInfo))]
        public object[] Items
        {
            get
            {
                return this.itemsField;
            }
            set
            {
                this.itemsField = value;
            }
        }
    }
}

namespace PrineVia.Global.eBill {
    using System.Xml.Serialization;


    [System.Serializable()]
    [System.CodeDom.Compiler.GeneratedCodeAttribute("xsd", "4.6.1055.0")]
    [System.Diagnostics.DebuggerStepThroughAttribute()]
    [System.ComponentModel.DesignerCategoryAttribute("code")]
    public class AchievementDateType {
        
        private System.DateTime startDateAchievementField;
        
        private System.DateTime endDateAchievementField;

        [System.Xml.Serialization.XmlElementAttribute(DataType="date")]
        public System.DateTime StartDateAchievement {
            get {
                return this.startDateAchievementField;
            }
            set {
                this.startDateAchievementField = value;
            }
        }
        
        [System.Xml.Serialization.XmlElementAttribute(DataType="date")]
        public System.DateTime EndDateAchievement {
            get {
                return this.endDateAchievementField;
            }
            set {
                this.endDateAchievementField = value;
            }
        }
    }

    [System.Serializable()]
    [System.CodeDom.Compiler.GeneratedCodeAttribute("xsd", "4.6.1055.0")]
    [System.Diagnostics.DebuggerStepThroughAttribute()]
    [System.ComponentModel.DesignerCategoryAttribute("code")]
    public class AccountAssignmentType {
        
        private Reference orderReferenceField;
        
        private string orderPositionField;

        private System.DateTime orderDateField;
        
        private bool orderDateFieldSpecified;

        private string productIDReceiverField;
        
        private string costTypeField;
        
        private string accountTypeField;
        
        private string accountValueField;
        
        private string divisionField;
        
        private string buildingNumberField;
        
        private string machineNumberField;
        
        private string jobNumberField;
        
        private string projectNumberField;
        
        public Reference OrderReference {
            get {
                return this.orderReferenceField;
            }
            set {
                this.orderReferenceField = value;
            }
        }

        public string OrderPosition {
            get {
                return this.orderPositionField;
            }
            set {
                this.orderPositionField = value;
            }
        }

        [System.Xml.Serialization.XmlElementAttribute(DataType="date")]
        public System.DateTime OrderDate {
            get {
                return this.orderDateField;
            }
            set {
                this.orderDateField = value;
            }
        }
        
        [System.Xml.Serialization.XmlIgnoreAttribute()]
        public bool OrderDateSpecified {
            get {
                return this.orderDateFieldSpecified;
            }
            set {
                this.orderDateFieldSpecified = value;
            }
        }
        
        public string ProductIDReceiver {
            get {
                return this.productIDReceiverField;
            }
            set {
                this.productIDReceiverField = value;
            }
        }
        
        public string CostType {
            get {
                return this.costTypeField;
            }
            set {
                this.costTypeField = value;
            }
        }
        
        public string AccountType {
            get {
                return this.accountTypeField;
            }
            set {
                this.accountTypeField = value;
            }
        }
        
        public string AccountValue {
            get {
                return this.accountValueField;
            }
            set {
                this.accountValueField = value;
            }
        }
        
        public string Division {
            get {
                return this.divisionField;
            }
            set {
                this.divisionField = value;
            }
        }
        
        public string BuildingNumber {
            get {
                return this.buildingNumberField;
            }
            set {
                this.buildingNumberField = value;
            }
        }
        
        public string MachineNumber {
            get {
                return this.machineNumberField;
            }
            set {
                this.machineNumberField = value;
            }
        }
        
        public string JobNumber {
            get {
                return this.jobNumberField;
            }
            set {
                this.jobNumberField = value;
            }
        }
        
        public string ProjectNumber {
            get {
                return this.projectNumberField;
            }
            set {
                this.projectNumberField = value;
            }
        }
    }
    
    [System.Serializable()]
    [System.CodeDom.Compiler.GeneratedCodeAttribute("xsd", "4.6.1055.0")]
    [System.Diagnostics.DebuggerStepThroughAttribute()]
    [System.ComponentModel.DesignerCategoryAttribute("code")]
    public class Reference {
        
        private string referencePositionField;
        
        private string referenceTypeField;
        
        private string referenceValueField;
        
        public string ReferencePosition {
            get {
                return this.referencePositionField;
            }
            set {
                this.referencePositionField = value;
            }
        }
        
        public string ReferenceType {
            get {
                return this.referenceTypeField;
            }
            set {
                this.referenceTypeField = value;
            }
        }
        
        public string ReferenceValue {
            get {
                return this.referenceValueField;
            }
            set {
                this.referenceValueField = value;
            }
        }
    }
    
    [System.Serializable()]
    [System.CodeDom.Compiler.GeneratedCodeAttribute("xsd", "4.6.1055.0")]
    [System.Diagnostics.DebuggerStepThroughAttribute()]
    [System.ComponentModel.DesignerCategoryAttribute("code")]
    public class FixedReference {
        
        private string referencePositionField;
        
        private FixedReferenceReferenceType referenceTypeField;
        
        private string referenceValueField;
        
        public string ReferencePosition {
            get {
                return this.referencePositionField;
            }
            set {
                this.referencePositionField = value;
            }
        }
        
        public FixedReferenceReferenceType ReferenceType {
            get {
                return this.referenceTypeField;
            }
            set {
                this.referenceTypeField = value;
            }
        }

        public string ReferenceValue {
            get {
                return this.referenceValueField;
            }
            set {
                this.referenceValueField = value;
            }
        }
    }

    [System.Xml.Serialization.XmlTypeAttribute(AnonymousType = true)]
    [System.Serializable()]
    [System.CodeDom.Compiler.GeneratedCodeAttribute("xsd", "4.6.1055.0")]
    [System.Diagnostics.DebuggerStepThroughAttribute()]
    [System.ComponentModel.DesignerCategoryAttribute("code")]
    public class LineItemTypeAllowanceAndCharge {
        
        private decimal baseAmountField;
        
        private bool baseAmountFieldSpecified;
        
        private decimal rateField;
        
        private bool rateFieldSpecified;
        
        private LineItemTypeAllowanceAndChargeAllowanceAndChargeCode allowanceAndChargeCodeField;
        
        private bool allowanceAndChargeCodeFieldSpecified;
        
        public decimal BaseAmount {
            get {
                return this.baseAmountField;
            }
            set {
                this.baseAmountField = value;
            }
        }

        [System.Xml.Serialization.XmlIgnoreAttribute()]
        public bool BaseAmountSpecified {
            get {
                return this.baseAmountFieldSpecified;
            }
            set {
                this.baseAmountFieldSpecified = value;
            }
        }
        
        public decimal Rate {
            get {
                return this.rateField;
            }
            set {
                this.rateField = value;
            }
        }
        
        [System.Xml.Serialization.XmlIgnoreAttribute()]
        public bool RateSpecified {
            get {
                return this.rateFieldSpecified;
            }
            set {
                this.rateFieldSpecified = value;
            }
        }
        
        public LineItemTypeAllowanceAndChargeAllowanceAndChargeCode AllowanceAndChargeCode {
            get {
                return this.allowanceAndChargeCodeField;
            }
            set {
                this.allowanceAndChargeCodeField = value;
            }
        }
        
        [System.Xml.Serialization.XmlIgnoreAttribute()]
        public bool AllowanceAndChargeCodeSpecified {
            get {
                return this.allowanceAndChargeCodeFieldSpecified;
            }
            set {
                this.allowanceAndChargeCodeFieldSpecified = value;
            }
        }
    }
    
    [System.Serializable()]
    [System.CodeDom.Compiler.GeneratedCodeAttribute("xsd", "4.6.1055.0")]
    [System.Diagnostics.DebuggerStepThroughAttribute()]
    [System.ComponentModel.DesignerCategoryAttribute("code")]
    public class InstalmentType {

        private decimal amountField;

        private System.DateTime paymentDueDateField;
        
        private string eSRReferenceNrField;

        public decimal Amount {
            get {
                return this.amountField;
            }
            set {
                this.amountField = value;
            }
        }

        [System.Xml.Serialization.XmlElementAttribute(DataType="date")]
        public System.DateTime PaymentDueDate {
            get {
                return this.paymentDueDateField;
            }
            set {
                this.paymentDueDateField = value;
            }
        }
        
        public string ESRReferenceNr {
            get {
                return this.eSRReferenceNrField;
            }
            set {
                this.eSRReferenceNrField = value;
            }
        }
    }
    
    [System.Serializable()]
    [System.CodeDom.Compiler.GeneratedCodeAttribute("xsd", "4.6.1055.0")]
    [System.Diagnostics.DebuggerStepThroughAttribute()]
    [System.ComponentModel.DesignerCategoryAttribute("code")]
    public class PartyType {
        
        private string customerIDField;
        
        private AddressType addressField;
        
        private string taxIDField;
        
        private Reference[] additionalReferenceField;
        
        public string CustomerID {
            get {
                return this.customerIDField;
            }
            set {
                this.customerIDField = value;
            }
        }
        
        public AddressType Address {
            get {
                return this.addressField;
            }
            set {
                this.addressField = value;
            }
        }
        
        public string TaxID {
            get {
                return this.taxIDField;
            }
            set {
                this.taxIDField = value;
            }
        }
        
        [System.Xml.Serialization.XmlElementAttribute("AdditionalReference")]
        public Reference[] AdditionalReference {
            get {
                return this.additionalReferenceField;
            }
            set {
                this.additionalReferenceField = value;
            }
        }
    }
    
    [System.Serializable()]
    [System.CodeDom.Compiler.GeneratedCodeAttribute("xsd", "4.6.1055.0")]
    [System.Diagnostics.DebuggerStepThroughAttribute()]
    [System.ComponentModel.DesignerCategoryAttribute("code")]
    public class NetworkType {
        
        private string networkNameField;
        
        private string networkIDField;
        
        public string NetworkName {
            get {
                return this.networkNameField;
            }
            set {
                this.networkNameField = value;
            }
        }
        
        public string NetworkID {
            get {
                return this.networkIDField;
            }
            set {
                this.networkIDField = value;
            }
        }
    }

    [System.Serializable()]
    [System.CodeDom.Compiler.GeneratedCodeAttribute("xsd", "4.6.1055.0")]
    [System.Diagnostics.DebuggerStepThroughAttribute()]
    [System.ComponentModel.DesignerCategoryAttribute("code")]
    public class BillHeaderType {
        
        private BillHeaderTypeDocumentType documentTypeField;
        
        private BillHeaderTypeDocumentSubType documentSubTypeField;
        
        private bool documentSubTypeFieldSpecified;
        
        private string documentIDField;
        
        private Reference[] documentReferenceField;
        
        private System.DateTime documentDateField;
        
        private BillHeaderTypeSenderParty senderPartyField;
        
        private BillHeaderTypeReceiverParty receiverPartyField;
        
        private PartyType invoiceReceivingPartyField;
        
        private PartyType deliveryPlaceField;
        
        private AchievementDateType achievementDateField;
        
        private BillHeaderTypeCurrency currencyField;
        
        private AccountAssignmentType accountAssignmentField;
        
        private FixedReference[] fixedReferenceField;
        
        private BillHeaderTypeLanguage languageField;
        
        private BillHeaderTypePaymentInformation paymentInformationField;
        
        private string[] freeTextField;
        
        public BillHeaderTypeDocumentType DocumentType {
            get {
                return this.documentTypeField;
            }
            set {
                this.documentTypeField = value;
            }
        }
        
        public BillHeaderTypeDocumentSubType DocumentSubType {
            get {
                return this.documentSubTypeField;
            }
            set {
                this.documentSubTypeField = value;
            }
        }
        
        [System.Xml.Serialization.XmlIgnoreAttribute()]
        public bool DocumentSubTypeSpecified {
            get {
                return this.documentSubTypeFieldSpecified;
            }
            set {
                this.documentSubTypeFieldSpecified = value;
            }
        }
        
        public string DocumentID {
            get {
                return this.documentIDField;
            }
            set {
                this.documentIDField = value;
            }
        }
        
        [System.Xml.Serialization.XmlElementAttribute("DocumentReference")]
        public Reference[] DocumentReference {
            get {
                return this.documentReferenceField;
            }
            set {
                this.documentReferenceField = value;
            }
        }
        
        [System.Xml.Serialization.XmlElementAttribute(DataType="date")]
        public System.DateTime DocumentDate {
            get {
                return this.documentDateField;
            }
            set {
                this.documentDateField = value;
            }
        }
        
        public BillHeaderTypeSenderParty SenderParty {
            get {
                return this.senderPartyField;
            }
            set {
                this.senderPartyField = value;
            }
        }

        public BillHeaderTypeReceiverParty ReceiverParty {
            get {
                return this.receiverPartyField;
            }
            set {
                this.receiverPartyField = value;
            }
        }
        
        public PartyType InvoiceReceivingParty {
            get {
                return this.invoiceReceivingPartyField;
            }
            set {
                this.invoiceReceivingPartyField = value;
            }
        }
        
        public PartyType DeliveryPlace {
            get {
                return this.deliveryPlaceField;
            }
            set {
                this.deliveryPlaceField = value;
            }
        }
        
        public AchievementDateType AchievementDate {
            get {
                return this.achievementDateField;
            }
            set {
                this.achievementDateField = value;
            }
        }
        
        public BillHeaderTypeCurrency Currency {
            get {
                return this.currencyField;
            }
            set {
                this.currencyField = value;
            }
        }
        
        public AccountAssignmentType AccountAssignment {
            get {
                return this.accountAssignmentField;
            }
            set {
                this.accountAssignmentField = value;
            }
        }
        
        [System.Xml.Serialization.XmlElementAttribute("FixedReference")]
        public FixedReference[] FixedReference {
            get {
                return this.fixedReferenceField;
            }
            set {
                this.fixedReferenceField = value;
            }
        }
        
        public BillHeaderTypeLanguage Language {
            get {
                return this.languageField;
            }
            set {
                this.languageField = value;
            }
        }
        
        public BillHeaderTypePaymentInformation PaymentInformation {
            get {
                return this.paymentInformationField;
            }
            set {
                this.paymentInformationField = value;
            }
        }
        
        [System.Xml.Serialization.XmlElementAttribute("FreeText")]
        public string[] FreeText {
            get {
                return this.freeTextField;
            }
            set {
                this.freeTextField = value;
            }
        }
    }
    
    [System.Xml.Serialization.XmlTypeAttribute(AnonymousType = true)]
    [System.Serializable()]
    [System.CodeDom.Compiler.GeneratedCodeAttribute("xsd", "4.6.1055.0")]
    [System.Diagnostics.DebuggerStepThroughAttribute()]
    [System.ComponentModel.DesignerCategoryAttribute("code")]
    public class BillHeaderTypePaymentInformation {
        
        private System.DateTime paymentDueDateField;
        
        private BillHeaderTypePaymentInformationPaymentType paymentTypeField;
        
        private BillHeaderTypePaymentInformationFixAmount fixAmountField;
        
        private BillHeaderTypePaymentInformationESR eSRField;
        
        private BillHeaderTypePaymentInformationIBAN iBANField;
        
        private BillHeaderTypePaymentInformationInstalment[] instalmentsField;
        
        [System.Xml.Serialization.XmlElementAttribute(DataType="date")]
        public System.DateTime PaymentDueDate {
            get {
                return this.paymentDueDateField;
            }
            set {
                this.paymentDueDateField = value;
            }
        }
        
        public BillHeaderTypePaymentInformationPaymentType PaymentType {
            get {
                return this.paymentTypeField;
            }
            set {
                this.paymentTypeField = value;
            }
        }
        
        public BillHeaderTypePaymentInformationFixAmount fixAmount {
            get {
                return this.fixAmountField;
            }
            set {
                this.fixAmountField = value;
            }
        }
        
        public BillHeaderTypePaymentInformationESR ESR {
            get {
                return this.eSRField;
            }
            set {
                this.eSRField = value;
            }
        }
        
        public BillHeaderTypePaymentInformationIBAN IBAN {
            get {
                return this.iBANField;
            }
            set {
                this.iBANField = value;
            }
        }
        
        [System.Xml.Serialization.XmlArrayItemAttribute("Instalment", IsNullable=false)]
        public BillHeaderTypePaymentInformationInstalment[] Instalments {
            get {
                return this.instalmentsField;
            }
            set {
                this.instalmentsField = value;
            }
        }
    }
    
    [System.Xml.Serialization.XmlTypeAttribute(AnonymousType = true)]
    [System.Serializable()]
    [System.CodeDom.Compiler.GeneratedCodeAttribute("xsd", "4.6.1055.0")]
    [System.Diagnostics.DebuggerStepThroughAttribute()]
    [System.ComponentModel.DesignerCategoryAttribute("code")]
    public class BillHeaderTypePaymentInformationIBAN {
        
        private string bICField;
        
        private string bankNameField;
        
        private string iBANField;
        
        private string creditorNameField;
        
        private string creditorReferenceField;
        
        private BillHeaderTypePaymentInformationIBANChargingOption chargingOptionField;
        
        private bool chargingOptionFieldSpecified;
        
        public string BIC {
            get {
                return this.bICField;
            }
            set {
                this.bICField = value;
            }
        }
        
        public string BankName {
            get {
                return this.bankNameField;
            }
            set {
                this.bankNameField = value;
            }
        }
        
        public string IBAN {
            get {
                return this.iBANField;
            }
            set {
                this.iBANField = value;
            }
        }
        
        public string CreditorName {
            get {
                return this.creditorNameField;
            }
            set {
                this.creditorNameField = value;
            }
        }
        
        public string CreditorReference {
            get {
                return this.creditorReferenceField;
            }
            set {
                this.creditorReferenceField = value;
            }
        }
        
        public BillHeaderTypePaymentInformationIBANChargingOption ChargingOption {
            get {
                return this.chargingOptionField;
            }
            set {
                this.chargingOptionField = value;
            }
        }
        
        [System.Xml.Serialization.XmlIgnoreAttribute()]
        public bool ChargingOptionSpecified {
            get {
                return this.chargingOptionFieldSpecified;
            }
            set {
                this.chargingOptionFieldSpecified = value;
            }
        }
    }
    
    [System.Serializable()]
    [System.CodeDom.Compiler.GeneratedCodeAttribute("xsd", "4.6.1055.0")]
    [System.Diagnostics.DebuggerStepThroughAttribute()]
    [System.ComponentModel.DesignerCategoryAttribute("code")]
    public class BillType {
        
        private BillTypeHeader headerField;
        
        private LineItemType[] lineItemsField;
        
        private SummaryType summaryField;
        
        public BillTypeHeader Header {
            get {
                return this.headerField;
            }
            set {
                this.headerField = value;
            }
        }
        
        [System.Xml.Serialization.XmlArrayItemAttribute("LineItem", IsNullable=false)]
        public LineItemType[] LineItems {
            get {
                return this.lineItemsField;
            }
            set {
                this.lineItemsField = value;
            }
        }
        
        public SummaryType Summary {
            get {
                return this.summaryField;
            }
            set {
                this.summaryField = value;
            }
        }
    }
    
    [System.Serializable()]
    [System.CodeDom.Compiler.GeneratedCodeAttribute("xsd", "4.6.1055.0")]
    [System.Diagnostics.DebuggerStepThroughAttribute()]
    [System.ComponentModel.DesignerCategoryAttribute("code")]
    public class DeliveryType {
        
        private long billerIDField;
        
        private long eBillAccountIDField;
        
        private string deliveryIDField;
        
        private System.DateTime deliveryDateField;
        
        private string transactionIDField;
        
        private DeliveryTypeBillDetailsType billDetailsTypeField;
        
        private string uRLBillDetailsField;
        
        public long BillerID {
            get {
                return this.billerIDField;
            }
            set {
                this.billerIDField = value;
            }
        }
        
        public long eBillAccountID {
            get {
                return this.eBillAccountIDField;
            }
            set {
                this.eBillAccountIDField = value;
            }
        }
        
        public string DeliveryID {
            get {
                return this.deliveryIDField;
            }
            set {
                this.deliveryIDField = value;
            }
        }
        
        [System.Xml.Serialization.XmlElementAttribute(DataType="date")]
        public System.DateTime DeliveryDate {
            get {
                return this.deliveryDateField;
            }
            set {
                this.deliveryDateField = value;
            }
        }
        
        public string TransactionID {
            get {
                return this.transactionIDField;
            }
            set {
                this.transactionIDField = value;
            }
        }
        
        public DeliveryTypeBillDetailsType BillDetailsType {
            get {
                return this.billDetailsTypeField;
            }
            set {
                this.billDetailsTypeField = value;
            }
        }
        
        [System.Xml.Serialization.XmlElementAttribute(IsNullable=true)]
        public string URLBillDetails {
            get {
                return this.uRLBillDetailsField;
            }
            set {
                this.uRLBillDetailsField = value;
            }
        }
    }
    
    [System.Serializable()]
    [System.CodeDom.Compiler.GeneratedCodeAttribute("xsd", "4.6.1055.0")]
    [System.Diagnostics.DebuggerStepThroughAttribute()]
    [System.ComponentModel.DesignerCategoryAttribute("code")]
    public class ybInvoiceType {
        
        private DeliveryType deliveryInfoField;
        
        private BillType billField;
        
        private AppendixType appendixField;
        
        public DeliveryType DeliveryInfo {
            get {
                return this.deliveryInfoField;
            }
            set {
                this.deliveryInfoField = value;
            }
        }
        
        public BillType Bill {
            get {
                return this.billField;
            }
            set {
                this.billField = value;
            }
        }
        
        public AppendixType Appendix {
            get {
                return this.appendixField;
            }
            set {
                this.appendixField = value;
            }
        }
    }
}

namespace PrineVia.CXml.V1_2_025.InvoiceDetail
{
    using System.Xml.Serialization;


    /// <remarks/>
    [System.CodeDom.Compiler.GeneratedCodeAttribute("xsd", "4.6.1055.0")]
    [System.SerializableAttribute()]
    [System.Diagnostics.DebuggerStepThroughAttribute()]
    [System.ComponentModel.DesignerCategoryAttribute("code")]
    [System.Xml.Serialization.XmlTypeAttribute(AnonymousType=true, Namespace="http://tempuri.org/InvoiceDetail")]
    [System.Xml.Serialization.XmlRootAttribute(Namespace="http://tempuri.org/InvoiceDetail", IsNullable=false)]
    public class Packaging {
        
        private object[] itemsField;
        
        private Description descriptionField;
        
        private string packagingLevelCodeField;
        
        private string packageTypeCodeIdentifierCodeField;
        
        private string shippingContainerSerialCodeField;
        
        private string shippingContainerSerialCodeReferenceField;
        
        private PackageID packageIDField;
        
        private string[] shippingMarkField;
        
        private OrderedQuantity orderedQuantityField;
        
        private DispatchQuantity dispatchQuantityField;
        
        private FreeGoodsQuantity freeGoodsQuantityField;
        
        private string quantityVarianceNoteField;
        
        private BestBeforeDate bestBeforeDateField;
        
        private Extrinsic[] extrinsicField;
        
        /// <remarks/>
        [System.Xml.Serialization.XmlElementAttribute("Dimension", typeof(Dimension))]
        [System.Xml.Serialization.XmlElementAttribute("PackagingCode", typeof(PackagingCode))]
        public object[] Items {
            get {
                return this.itemsField;
            }
            set {
                this.itemsField = value;
            }
        }
        
        /// <remarks/>
        public Description Description {
            get {
                return this.descriptionField;
            }
            set {
                this.descriptionField = value;
            }
        }
        
        /// <remarks/>
        public string PackagingLevelCode {
            get {
                return this.packagingLevelCodeField;
            }
            set {
                this.packagingLevelCodeField = value;
            }
        }
        
        /// <remarks/>
        public string PackageTypeCodeIdentifierCode {
            get {
                return this.packageTypeCodeIdentifierCodeField;
            }
            set {
                this.packageTypeCodeIdentifierCodeField = value;
            }
        }
        
        /// <remarks/>
        public string ShippingContainerSerialCode {
            get {
                return this.shippingContainerSerialCodeField;
            }
            set {
                this.shippingContainerSerialCodeField = value;
            }
        }
        
        /// <remarks/>
        public string ShippingContainerSerialCodeReference {
            get {
                return this.shippingContainerSerialCodeReferenceField;
            }
            set {
                this.shippingContainerSerialCodeReferenceField = value;
            }
        }
        
        /// <remarks/>
        public PackageID PackageID {
            get {
                return this.packageIDField;
            }
            set {
                this.packageIDField = value;
            }
        }
        
        /// <remarks/>
        [System.Xml.Serialization.XmlElementAttribute("ShippingMark")]
        public string[] ShippingMark {
            get {
                return this.shippingMarkField;
            }
            set {
                this.shippingMarkField = value;
            }
        }
        
        /// <remarks/>
        public OrderedQuantity OrderedQuantity {
            get {
                return this.orderedQuantityField;
            }
            set {
                this.orderedQuantityField = value;
            }
        }
        
        /// <remarks/>
        public DispatchQuantity DispatchQuantity {
            get {
                return this.dispatchQuantityField;
            }
            set {
                this.dispatchQuantityField = value;
            }
        }
        
        /// <remarks/>
        public FreeGoodsQuantity FreeGoodsQuantity {
            get {
                return this.freeGoodsQuantityField;
            }
            set {
                this.freeGoodsQuantityField = value;
            }
        }
        
        /// <remarks/>
        public string QuantityVarianceNote {
            get {
                return this.quantityVarianceNoteField;
            }
            set {
                this.quantityVarianceNoteField = value;
            }
        }
        
        /// <remarks/>
        public BestBeforeDate BestBeforeDate {
            get {
                return this.bestBeforeDateField;
            }
            set {
                this.bestBeforeDateField = value;
            }
        }
        
        /// <remarks/>
        [System.Xml.Serialization.XmlElementAttribute("Extrinsic")]
        public Extrinsic[] Extrinsic {
            get {
                return this.extrinsicField;
            }
            set {
                this.extrinsicField = value;
            }
        }
    }
    
    /// <remarks/>
    [System.CodeDom.Compiler.GeneratedCodeAttribute("xsd", "4.6.1055.0")]
    [System.SerializableAttribute()]
    [System.Diagnostics.DebuggerStepThroughAttribute()]
    [System.ComponentModel.DesignerCategoryAttribute("code")]
    [System.Xml.Serialization.XmlTypeAttribute(AnonymousType=true, Namespace="http://tempuri.org/InvoiceDetail")]
    [System.Xml.Serialization.XmlRootAttribute(Namespace="http://tempuri.org/InvoiceDetail", IsNullable=false)]
    public class ItemIn {
        
        private ItemID itemIDField;
        
        private Node[] pathField;
        
        private ItemDetail itemDetailField;
        
        private object itemField;
        
        private ShipTo shipToField;
        
        private Shipping shippingField;
        
        private Tax taxField;
        
        private SpendDetail spendDetailField;
        
        private Distribution[] distributionField;
        
        private Contact[] contactField;
        
        private Comments commentsField;
        
        private BillTo billToField;
        
        private string quantityField;
        
        private string lineNumberField;
        
        private string parentLineNumberField;
        
        private ItemInItemType itemTypeField;
        
        private bool itemTypeFieldSpecified;
        
        /// <remarks/>
        public ItemID ItemID {
            get {
                return this.itemIDField;
            }
            set {
                this.itemIDField = value;
            }
        }
        
        /// <remarks/>
        [System.Xml.Serialization.XmlArrayItemAttribute("Node", IsNullable=false)]
        public Node[] Path {
            get {
                return this.pathField;
            }
            set {
                this.pathField = value;
            }
        }
        
        /// <remarks/>
        public ItemDetail ItemDetail {
            get {
                return this.itemDetailField;
            }
            set {
                this.itemDetailField = value;
            }
        }
        
        /// <remarks/>
        [System.Xml.Serialization.XmlElementAttribute("SupplierID", typeof(SupplierID))]
        [System.Xml.Serialization.XmlElementAttribute("SupplierList", typeof(SupplierList))]
        public object Item {
            get {
                return this.itemField;
            }
            set {
                this.itemField = value;
            }
        }
        
        /// <remarks/>
        public ShipTo ShipTo {
            get {
                return this.shipToField;
            }
            set {
                this.shipToField = value;
            }
        }
        
        /// <remarks/>
        public Shipping Shipping {
            get {
                return this.shippingField;
            }
            set {
                this.shippingField = value;
            }
        }
        
        /// <remarks/>
        public Tax Tax {
            get {
                return this.taxField;
            }
            set {
                this.taxField = value;
            }
        }
        
        /// <remarks/>
        public SpendDetail SpendDetail {
            get {
                return this.spendDetailField;
            }
            set {
                this.spendDetailField = value;
            }
        }
        
        /// <remarks/>
        [System.Xml.Serialization.XmlElementAttribute("Distribution")]
        public Distribution[] Distribution {
            get {
                return this.distributionField;
            }
            set {
                this.distributionField = value;
            }
        }
        
        /// <remarks/>
        [System.Xml.Serialization.XmlElementAttribute("Contact")]
        public Contact[] Contact {
            get {
                return this.contactField;
            }
            set {
                this.contactField = value;
            }
        }
        
        /// <remarks/>
        public Comments Comments {
            get {
                return this.commentsField;
            }
            set {
                this.commentsField = value;
            }
        }
        
        /// <remarks/>
        public BillTo BillTo {
            get {
                return this.billToField;
            }
            set {
                this.billToField = value;
            }
        }
        
        /// <remarks/>
        [System.Xml.Serialization.XmlAttributeAttribute()]
        public string quantity {
            get {
                return this.quantityField;
            }
            set {
                this.quantityField = value;
            }
        }
        
        /// <remarks/>
        [System.Xml.Serialization.XmlAttributeAttribute()]
        public string lineNumber {
            get {
                return this.lineNumberField;
            }
            set {
                this.lineNumberField = value;
            }
        }
        
        /// <remarks/>
        [System.Xml.Serialization.XmlAttributeAttribute()]
        public string parentLineNumber {
            get {
                return this.parentLineNumberField;
            }
            set {
                this.parentLineNumberField = value;
            }
        }
        
        /// <remarks/>
        [System.Xml.Serialization.XmlAttributeAttribute()]
        public ItemInItemType itemType {
            get {
                return this.itemTypeField;
            }
            set {
                this.itemTypeField = value;
            }
        }
        
        /// <remarks/>
        [System.Xml.Serialization.XmlIgnoreAttribute()]
        public bool itemTypeSpecified {
            get {
                return this.itemTypeFieldSpecified;
            }
            set {
                this.itemTypeFieldSpecified = value;
            }
        }
    }
    
    /// <remarks/>
    [System.CodeDom.Compiler.GeneratedCodeAttribute("xsd", "4.6.1055.0")]
    [System.SerializableAttribute()]
    [System.Diagnostics.DebuggerStepThroughAttribute()]
    [System.ComponentModel.DesignerCategoryAttribute("code")]
    [System.Xml.Serialization.XmlTypeAttribute(AnonymousType=true, Namespace="http://tempuri.org/InvoiceDetail")]
    [System.Xml.Serialization.XmlRootAttribute(Namespace="http://tempuri.org/InvoiceDetail", IsNullable=false)]
    public class PaymentStatus {
        
        private PCard pCardField;
        
        private Total totalField;
        
        private Shipping shippingField;
        
        private Tax taxField;
        
        private Extrinsic[] extrinsicField;
        
        private string orderIDField;
        
        private string transactionTimestampField;
        
        private PaymentStatusType typeField;
        
        private PaymentStatusIsFailed isFailedField;
        
        private bool isFailedFieldSpecified;
        
        private string transactionIDField;
        
        private string authorizationIDField;
        
        /// <remarks/>
        public PCard PCard {
            get {
                return this.pCardField;
            }
            set {
                this.pCardField = value;
            }
        }
        
        /// <remarks/>
        public Total Total {
            get {
                return this.totalField;
            }
            set {
                this.totalField = value;
            }
        }
        
        /// <remarks/>
        public Shipping Shipping {
            get {
                return this.shippingField;
            }
            set {
                this.shippingField = value;
            }
        }
        
        /// <remarks/>
        public Tax Tax {
            get {
                return this.taxField;
            }
            set {
                this.taxField = value;
            }
        }
        
        /// <remarks/>
        [System.Xml.Serialization.XmlElementAttribute("Extrinsic")]
        public Extrinsic[] Extrinsic {
            get {
                return this.extrinsicField;
            }
            set {
                this.extrinsicField = value;
            }
        }
        
        /// <remarks/>
        [System.Xml.Serialization.XmlAttributeAttribute()]
        public string orderID {
            get {
                return this.orderIDField;
            }
            set {
                this.orderIDField = value;
            }
        }
        
        /// <remarks/>
        [System.Xml.Serialization.XmlAttributeAttribute()]
        public string transactionTimestamp {
            get {
                return this.transactionTimestampField;
            }
            set {
                this.transactionTimestampField = value;
            }
        }
        
        /// <remarks/>
        [System.Xml.Serialization.XmlAttributeAttribute()]
        public PaymentStatusType type {
            get {
                return this.typeField;
            }
            set {
                this.typeField = value;
            }
        }
        
        /// <remarks/>
        [System.Xml.Serialization.XmlAttributeAttribute()]
        public PaymentStatusIsFailed isFailed {
            get {
                return this.isFailedField;
            }
            set {
                this.isFailedField = value;
            }
        }
        
        /// <remarks/>
        [System.Xml.Serialization.XmlIgnoreAttribute()]
        public bool isFailedSpecified {
            get {
                return this.isFailedFieldSpecified;
            }
            set {
                this.isFailedFieldSpecified = value;
            }
        }
        
        /// <remarks/>
        [System.Xml.Serialization.XmlAttributeAttribute()]
        public string transactionID {
            get {
                return this.transactionIDField;
            }
            set {
                this.transactionIDField = value;
            }
        }
        
        /// <remarks/>
        [System.Xml.Serialization.XmlAttributeAttribute()]
        public string authorizationID {
            get {
                return this.authorizationIDField;
            }
            set {
                this.authorizationIDField = value;
            }
        }
    }
    
    /// <remarks/>
    [System.CodeDom.Compiler.GeneratedCodeAttribute("xsd", "4.6.1055.0")]
    [System.SerializableAttribute()]
    [System.Diagnostics.DebuggerStepThroughAttribute()]
    [System.ComponentModel.DesignerCategoryAttribute("code")]
    [System.Xml.Serialization.XmlTypeAttribute(AnonymousType=true, Namespace="http://tempuri.org/InvoiceDetail")]
    [System.Xml.Serialization.XmlRootAttribute(Namespace="http://tempuri.org/InvoiceDetail", IsNullable=false)]
    public class InvoiceStatus {
        
        private InvoiceIDInfo invoiceIDInfoField;
        
        private PartialAmount partialAmountField;
        
        private Comments[] commentsField;
        
        private InvoiceStatusType typeField;
        
        /// <remarks/>
        public InvoiceIDInfo InvoiceIDInfo {
            get {
                return this.invoiceIDInfoField;
            }
            set {
                this.invoiceIDInfoField = value;
            }
        }
        
        /// <remarks/>
        public PartialAmount PartialAmount {
            get {
                return this.partialAmountField;
            }
            set {
                this.partialAmountField = value;
            }
        }
        
        /// <remarks/>
        [System.Xml.Serialization.XmlElementAttribute("Comments")]
        public Comments[] Comments {
            get {
                return this.commentsField;
            }
            set {
                this.commentsField = value;
            }
        }
        
        /// <remarks/>
        [System.Xml.Serialization.XmlAttributeAttribute()]
        public InvoiceStatusType type {
            get {
                return this.typeField;
            }
            set {
                this.typeField = value;
            }
        }
    }
    
    /// <remarks/>
    [System.CodeDom.Compiler.GeneratedCodeAttribute("xsd", "4.6.1055.0")]
    [System.SerializableAttribute()]
    [System.Diagnostics.DebuggerStepThroughAttribute()]
    [System.ComponentModel.DesignerCategoryAttribute("code")]
    [System.Xml.Serialization.XmlTypeAttribute(AnonymousType=true, Namespace="http://tempuri.org/InvoiceDetail")]
    [System.Xml.Serialization.XmlRootAttribute(Namespace="http://tempuri.org/InvoiceDetail", IsNullable=false)]
    public class OrderRequestHeader {
        
        private Total totalField;
        
        private ShipTo shipToField;
        
        private BillTo billToField;
        
        private Shipping shippingField;
        
        private Tax taxField;
        
        private Payment paymentField;
        
        private PaymentTerm[] paymentTermField;
        
        private Contact[] contactField;
        
        private Comments commentsField;
        
        private Followup followupField;
        
        private DocumentReference documentReferenceField;
        
        private SupplierOrderInfo supplierOrderInfoField;
        
        private TermsOfDelivery termsOfDeliveryField;
        
        private DeliveryPeriod deliveryPeriodField;
        
        private IdReference[] idReferenceField;
        
        private Extrinsic[] extrinsicField;
        
        private string orderIDField;

        private string orderDateField;

        private OrderRequestHeaderOrderType orderTypeField;
        
        private OrderRequestHeaderReleaseRequired releaseRequiredField;
        
        private bool releaseRequiredFieldSpecified;
        
        private OrderRequestHeaderType typeField;
        
        private string orderVersionField;
        
        private OrderRequestHeaderIsInternalVersion isInternalVersionField;
        
        private bool isInternalVersionFieldSpecified;
        
        private string parentAgreementIDField;
        
        private string parentAgreementPayloadIDField;
        
        private string effectiveDateField;
        
        private string expirationDateField;
        
        private string agreementIDField;
        
        private string agreementPayloadIDField;
        
        private string requisitionIDField;
        
        private OrderRequestHeaderShipComplete shipCompleteField;
        
        private bool shipCompleteFieldSpecified;
        
        private string pickUpDateField;
        
        private string requestedDeliveryDateField;
        
        public OrderRequestHeader() {
            this.orderTypeField = OrderRequestHeaderOrderType.regular;
            this.typeField = OrderRequestHeaderType.@new;
        }
        
        /// <remarks/>
        public Total Total {
            get {
                return this.totalField;
            }
            set {
                this.totalField = value;
            }
        }
        
        /// <remarks/>
        public ShipTo ShipTo {
            get {
                return this.shipToField;
            }
            set {
                this.shipToField = value;
            }
        }
        
        /// <remarks/>
        public BillTo BillTo {
            get {
                return this.billToField;
            }
            set {
                this.billToField = value;
            }
        }
        
        /// <remarks/>
        public Shipping Shipping {
            get {
                return this.shippingField;
            }
            set {
                this.shippingField = value;
            }
        }
        
        /// <remarks/>
        public Tax Tax {
            get {
                return this.taxField;
            }
            set {
                this.taxField = value;
            }
        }
        
        /// <remarks/>
        public Payment Payment {
            get {
                return this.paymentField;
            }
            set {
                this.paymentField = value;
            }
        }
        
        /// <remarks/>
        [System.Xml.Serialization.XmlElementAttribute("PaymentTerm")]
        public PaymentTerm[] PaymentTerm {
            get {
                return this.paymentTermField;
            }
            set {
                this.paymentTermField = value;
            }
        }
        
        /// <remarks/>
        [System.Xml.Serialization.XmlElementAttribute("Contact")]
        public Contact[] Contact {
            get {
                return this.contactField;
            }
            set {
                this.contactField = value;
            }
        }
        
        /// <remarks/>
        public Comments Comments {
            get {
                return this.commentsField;
            }
            set {
                this.commentsField = value;
            }
        }
        
        /// <remarks/>
        public Followup Followup {
            get {
                return this.followupField;
            }
            set {
                this.followupField = value;
            }
        }
        
        /// <remarks/>
        public DocumentReference DocumentReference {
            get {
                return this.documentReferenceField;
            }
            set {
                this.documentReferenceField = value;
            }
        }
        
        /// <remarks/>
        public SupplierOrderInfo SupplierOrderInfo {
            get {
                return this.supplierOrderInfoField;
            }
            set {
                this.supplierOrderInfoField = value;
            }
        }
        
        /// <remarks/>
        public TermsOfDelivery TermsOfDelivery {
            get {
                return this.termsOfDeliveryField;
            }
            set {
                this.termsOfDeliveryField = value;
            }
        }
        
        /// <remarks/>
        public DeliveryPeriod DeliveryPeriod {
            get {
                return this.deliveryPeriodField;
            }
            set {
                this.deliveryPeriodField = value;
            }
        }
        
        /// <remarks/>
        [System.Xml.Serialization.XmlElementAttribute("IdReference")]
        public IdReference[] IdReference {
            get {
                return this.idReferenceField;
            }
            set {
                this.idReferenceField = value;
            }
        }
        
        /// <remarks/>
        [System.Xml.Serialization.XmlElementAttribute("Extrinsic")]
        public Extrinsic[] Extrinsic {
            get {
                return this.extrinsicField;
            }
            set {
                this.extrinsicField = value;
            }
        }
        
        /// <remarks/>
        [System.Xml.Serialization.XmlAttributeAttribute()]
        public string orderID {
            get {
                return this.orderIDField;
            }
            set {
                this.orderIDField = value;
            }
        }
        
        /// <remarks/>
        [System.Xml.Serialization.XmlAttributeAttribute()]
        public string orderDate {
            get {
                return this.orderDateField;
            }
            set {
                this.orderDateField = value;
            }
        }

        /// <remarks/>
        [System.Xml.Serialization.XmlAttributeAttribute()]
        [System.ComponentModel.DefaultValueAttribute(OrderRequestHeaderOrderType.regular)]
        public OrderRequestHeaderOrderType orderType
        {
            get
            {
                return this.orderTypeField;
            }
            set
            {
                this.orderTypeField = value;
            }
        }
        
        /// <remarks/>
        [System.Xml.Serialization.XmlAttributeAttribute()]
        public OrderRequestHeaderReleaseRequired releaseRequired {
            get {
                return this.releaseRequiredField;
            }
            set {
                this.releaseRequiredField = value;
            }
        }
        
        /// <remarks/>
        [System.Xml.Serialization.XmlIgnoreAttribute()]
        public bool releaseRequiredSpecified {
            get {
                return this.releaseRequiredFieldSpecified;
            }
            set {
                this.releaseRequiredFieldSpecified = value;
            }
        }
        
        /// <remarks/>
        [System.Xml.Serialization.XmlAttributeAttribute()]
        [System.ComponentModel.DefaultValueAttribute(OrderRequestHeaderType.@new)]
        public OrderRequestHeaderType type {
            get {
                return this.typeField;
            }
            set {
                this.typeField = value;
            }
        }
        
        /// <remarks/>
        [System.Xml.Serialization.XmlAttributeAttribute()]
        public string orderVersion {
            get {
                return this.orderVersionField;
            }
            set {
                this.orderVersionField = value;
            }
        }
        
        /// <remarks/>
        [System.Xml.Serialization.XmlAttributeAttribute()]
        public OrderRequestHeaderIsInternalVersion isInternalVersion {
            get {
                return this.isInternalVersionField;
            }
            set {
                this.isInternalVersionField = value;
            }
        }
        
        /// <remarks/>
        [System.Xml.Serialization.XmlIgnoreAttribute()]
        public bool isInternalVersionSpecified {
            get {
                return this.isInternalVersionFieldSpecified;
            }
            set {
                this.isInternalVersionFieldSpecified = value;
            }
        }
        
        /// <remarks/>
        [System.Xml.Serialization.XmlAttributeAttribute()]
        public string parentAgreementID {
            get {
                return this.parentAgreementIDField;
            }
            set {
                this.parentAgreementIDField = value;
            }
        }
        
        /// <remarks/>
        [System.Xml.Serialization.XmlAttributeAttribute()]
        public string parentAgreementPayloadID {
            get {
                return this.parentAgreementPayloadIDField;
            }
            set {
                this.parentAgreementPayloadIDField = value;
            }
        }
        
        /// <remarks/>
        [System.Xml.Serialization.XmlAttributeAttribute()]
        public string effectiveDate {
            get {
                return this.effectiveDateField;
            }
            set {
                this.effectiveDateField = value;
            }
        }
        
        /// <remarks/>
        [System.Xml.Serialization.XmlAttributeAttribute()]
        public string expirationDate {
            get {
                return this.expirationDateField;
            }
            set {
                this.expirationDateField = value;
            }
        }
        
        /// <remarks/>
        [System.Xml.Serialization.XmlAttributeAttribute()]
        public string agreementID {
            get {
                return this.agreementIDField;
            }
            set {
                this.agreementIDField = value;
            }
        }
        
        /// <remarks/>
        [System.Xml.Serialization.XmlAttributeAttribute()]
        public string agreementPayloadID {
            get {
                return this.agreementPayloadIDField;
            }
            set {
                this.agreementPayloadIDField = value;
            }
        }
        
        /// <remarks/>
        [System.Xml.Serialization.XmlAttributeAttribute()]
        public string requisitionID {
            get {
                return this.requisitionIDField;
            }
            set {
                this.requisitionIDField = value;
            }
        }
        
        /// <remarks/>
        [System.Xml.Serialization.XmlAttributeAttribute()]
        public OrderRequestHeaderShipComplete shipComplete {
            get {
                return this.shipCompleteField;
            }
            set {
                this.shipCompleteField = value;
            }
        }
        
        /// <remarks/>
        [System.Xml.Serialization.XmlIgnoreAttribute()]
        public bool shipCompleteSpecified {
            get {
                return this.shipCompleteFieldSpecified;
            }
            set {
                this.shipCompleteFieldSpecified = value;
            }
        }
        
        /// <remarks/>
        [System.Xml.Serialization.XmlAttributeAttribute()]
        public string pickUpDate {
            get {
                return this.pickUpDateField;
            }
            set {
                this.pickUpDateField = value;
            }
        }
        
        /// <remarks/>
        [System.Xml.Serialization.XmlAttributeAttribute()]
        public string requestedDeliveryDate {
            get {
                return this.requestedDeliveryDateField;
            }
            set {
                this.requestedDeliveryDateField = value;
            }
        }
    }
}

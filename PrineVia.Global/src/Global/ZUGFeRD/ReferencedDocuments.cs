/*
 * All referenced-document types share the issuer-assigned ID. Only AdditionalReferencedDocument
 * adds a reference type code; the other subclasses differ only by type.
 */
namespace PrineVia.Global.ZUGFeRD
{
    public class AdditionalReferencedDocument : BaseReferencedDocument
    {
        public ReferenceTypeCodes ReferenceTypeCode { get; set; }
    }

    public class BaseReferencedDocument
    {
        public string IssuerAssignedID { get; set; }
    }

    public class BuyerOrderReferencedDocument : BaseReferencedDocument
    {
    }

    public class InvoiceReferencedDocument : BaseReferencedDocument
    {
    }

    public class DeliveryNoteReferencedDocument : BaseReferencedDocument
    {
    }
}

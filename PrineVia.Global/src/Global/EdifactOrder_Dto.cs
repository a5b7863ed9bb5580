/*
 * Holds the fields of an ORDERS message as plain settable properties with no builder methods or
 * defaults. Every reference, party, date and list stays null until a caller assigns it.
 */
namespace PrineVia.Global
{
    /// <summary>
    /// Elements of an EDIFACT ORDER message
    /// </summary>
    public class EdifactOrder_Dto
    {
        /// <summary>
        /// Has no version, release, agency or trailer properties, unlike the invoice and
        /// order-response DTOs.
        /// </summary>
        public string MessageRef { get; set; }
        public string MessageType { get; set; }
        public string AssociationAssignedCode { get; set; }
        public string CommonAccessRef { get; set; }

        // BGM+220+1000'
        public string MessageName { get; set; }
        public string DocumentNumber { get; set; }
        public Int32 MessageFunction { get; set; }

        public Date_Dto MessageDate { get; set; } // 137
        public Date_Dto RequestedDeliveryDate { get; set; } // 2
        public Date_Dto LatestDeliveryDate { get; set; } // 69
        public Date_Dto EarliestDeliveryDate { get; set; } // 10

        public List<Remark_Dto> Remarks { get; set; }

        public PAI_Dto PaymentInstructions { get; set; }

        public Reference_Dto OrderNumber { get; set; }
        public Reference_Dto CustomerReferenceNumber { get; set; }
        public Reference_Dto UltimateCustomerReferenceNumber { get; set; }

        /// <summary>
        /// Currency is kept here as two plain strings rather than as the CUX_Dto the invoice uses.
        /// </summary>
        public string CurrencyQualifier { get; set; } // 2
        public string ISOCurrency { get; set; } // ISO 4217 Currency code

        public Party_Dto Buyer { get; set; }
        public Party_Dto Supplier { get; set; }
        public Party_Dto DeliveryParty { get; set; }
        public Party_Dto Invoicee { get; set; } // IV
        public Party_Dto UltimateConsignee { get; set; }

        // LIN+1++200103130312:SRV'
        public List<LineItem_Dto> Detail { get; set; }
    }
}

/*
 * Holds the envelope of an interchange carrying one INVOIC message. Its second constructor fills
 * fixed syntax, partner-qualifier and agreement values, takes a control reference from the clock,
 * and builds the nested EdifactInvoic_Dto with its header, dates and trailer reference. Each
 * header and trailer reference is set from the same value, so every start and end pair matches.
 * Callers then fill parties, lines and totals on Message through its Set and Add methods. The
 * message's segment count is left for later code to set.
 */
namespace PrineVia.Global
{
    /// <summary>
    /// Edifact Invoice  Interchange
    /// An envelope or transport for transmitting the management of more than one message
    ///  It captures data delimited by a start handle (UNB) and an end handle (UNZ)
    /// Segment UNB - Group UNG - Message UNH - Message UNT - GroupUNE - UNZ - End
    /// </summary>
    public class EdifactInvoicInterchange_Dto
    {
        /// <summary>
        /// Leaves every property at its default, so Message stays null until something assigns it.
        /// </summary>
        public EdifactInvoicInterchange_Dto()
        { }

        /// <summary>
        /// Initialize Interchange for invoice.
        /// </summary>
        public EdifactInvoicInterchange_Dto(string senderId, string recipientId, string reverseRoutingAddress, string documentNumber,
            string orderReferenz, DateTime messageDate, DateTime deliveryDate, DateTime? docDueDate)
            : this()
        {
            // Keeps only the last ten digits of the UTC tick count, e.g. ticks 638400000001234567
            // give 0001234567. Two calls that read the same tick value get the same reference.
            string ts = DateTime.UtcNow.Ticks.ToString();
            ts = ts.Substring(ts.Length - 10);

            this.SyntaxIdentifier = "UNOA";
            this.SyntaxVersion = 2;
            this.SenderId = senderId;
            this.RecipientId = recipientId;
            this.PartnerIDCodeQualifier = "14";
            this.ParterIDCode = "14";
            this.ReverseRoutingAddress = reverseRoutingAddress;
            this.ControlRef = $"{ts}";
            this.TrailerControlReference = this.ControlRef;
            // The interchange wraps exactly one message, so the UNZ count is fixed at 1.
            this.TrailerControlCount = 1;
            this.DateOfPreparation = DateTime.Now;
            this.CommunicationsAgreementID = "EANCOM";
            // The header and trailer message references are both "MREF" plus the document number,
            // so a null document number yields just "MREF".
            this.Message = new EdifactInvoic_Dto()
            {
                MessageName = "380",
                MessageType = "INVOIC",
                Version = "D",
                ReleaseNumber = "96A",
                ControllingAgency = "UN",
                AssociationAssignedCode = "EAN008",
                MessageFunction = 9,
                MessageRef = "MREF" + documentNumber,
                DocumentNumber = documentNumber,
                MessageDate = Date_Dto.MessageDate(messageDate),
                DeliveryDate = Date_Dto.DeliveryDate(deliveryDate),
                TrailerMessageReference = "MREF" + documentNumber,
      UNS = 'S'
            };
            // The due date is set only when one is given; otherwise DocDueDate stays null.
            if (docDueDate != null)
                this.Message.DocDueDate = Date_Dto.DocDueDate(docDueDate.Value);
            Message.TrailerMessageSegmentsCount = 999; // must be recalculated later!

            // Order reference
            if (!string.IsNullOrEmpty(orderReferenz))
            {
                Message.OrderNumber = Reference_Dto.OrderReferenz(orderReferenz);
            }
        }

        public string SyntaxIdentifier { get; set; }
        public Int32 SyntaxVersion { get; set; }
        public string SenderId { get; set; }
        public string PartnerIDCodeQualifier { get; set; }
        public string ReverseRoutingAddress { get; set; }
        public string RecipientId { get; set; }
        public string ParterIDCode { get; set; }
        public string RoutingAddress { get; set; }
        public DateTime DateOfPreparation { get; set; }
        public string ControlRef { get; set; }
        public string ApplicationReference { get; set; }
        public string ProcessingPriority { get; set; }
        public int? AckRequest { get; set; }
        public string CommunicationsAgreementID { get; set; }
        public Int32 TestIndicator { get; set; }
        public EdifactInvoic_Dto Message { get; set; }
        public Int32 TrailerControlCount { get; set; }
        public string TrailerControlReference { get; set; }
    }
}

/*
 * Holds the envelope of an interchange carrying one ORDRSP message. Its second constructor fills
 * fixed syntax, qualifier and agreement values, a clock-based control reference and the nested
 * EdifactOrdersp_Dto header. The document number feeds three places: the message reference, the
 * trailer reference and the delivery note reference. Parties, currency and lines are added
 * afterwards through the message's own methods.
 */
namespace PrineVia.Global
{
    /// <summary>
    /// Edifact Order Response Interchange
    /// An envelope or transport for transmitting the management of more than one message
    ///  It captures data delimited by a start handle (UNB) and an end handle (UNZ)
    /// Segment UNB - Group UNG - Message UNH - Message UNT - GroupUNE - UNZ - End
    /// </summary>
    public class EdifactOrderspInterchange_Dto
    {
        /// <summary>
        /// Leaves every property at its default, so Message stays null.
        /// </summary>
        public EdifactOrderspInterchange_Dto()
        { }

        /// <summary>
        /// Initialize Interchange for order response.
        /// </summary>
        public EdifactOrderspInterchange_Dto(string senderId, string recipientId, string reverseRoutingAddress, string documentNumber,
            string orderReferenz, DateTime messageDate)
            : this()
        {
            this.SyntaxIdentifier = "UNOA";
            this.SyntaxVersion = 2;
            this.SenderId = senderId;
            this.RecipientId = recipientId;
            this.PartnerIDCodeQualifier = "14";
            this.ParterIDCode = "14";
            this.ReverseRoutingAddress = reverseRoutingAddress;
            // Appends the full UTC tick count to a fixed prefix, rather than only its last ten
            // digits as the invoice interchange does, so this reference is longer. Calls that read
            // the same tick value get equal references.
            this.ControlRef = "ZALRARIA" + DateTime.UtcNow.Ticks.ToString();
            // Copied so that the UNB and UNZ control references match.
            this.TrailerControlReference = this.ControlRef;
            this.TrailerControlCount = 1;
            // The preparation time is local time, while the control reference comes from UTC
            // ticks.
            this.DateOfPreparation = DateTime.Now;
            this.CommunicationsAgreementID = "EANCOM";
            // A null documentNumber gives message references of just "MREF" and passes null to
            // Reference_Dto.DeliveryNoteNumber.
            this.Message = new EdifactOrdersp_Dto()
            {
                MessageName = "231",
                MessageType = "ORDRSP",
                Version = "D",
                ReleaseNumber = "96A",
                ControllingAgency = "UN",
                AssociationAssignedCode = "EAN005",
                MessageFunction = 29,
                MessageRef = "MREF" + documentNumber,
                DocumentNumber = documentNumber,
                MessageDate = Date_Dto.MessageDate(messageDate), // yyyyMMdd
                TrailerMessageReference = "MREF" + documentNumber,
                DeliveryNoteNumber = Reference_Dto.DeliveryNoteNumber(documentNumber),
            };
            Message.TrailerMessageSegmentsCount = 999; // must be recalculated later!

            // Order reference
            if (!string.IsNullOrEmpty(orderReferenz))
            {
                // Set only for a non-empty order reference; otherwise OrderReferenz stays null.
                Message.OrderReferenz = Reference_Dto.OrderReferenz(orderReferenz);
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
        public EdifactOrdersp_Dto Message { get; set; }
        public Int32 TrailerControlCount { get; set; }
        public string TrailerControlReference { get; set; }
    }
}

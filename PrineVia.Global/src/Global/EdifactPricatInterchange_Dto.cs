namespace PrineVia.Global
{
    /// <summary>
    /// Interchange for sending the EDIFACT message PRICAT
    /// An envelope or transport for transmitting the management of more than one message
    ///  It captures data delimited by a start handle (UNB) and an end handle (UNZ)
    /// Segment UNB - Group UNG - Message UNH - Message UNT - GroupUNE - UNZ - End
    /// </summary>
    public class EdifactPricatInterchange_Dto
    {
        public EdifactPricatInterchange_Dto()
        { }

        /// <summary>
        /// Initialize Interchange for price catalogue.
        /// </summary>
        public EdifactPricatInterchange_Dto(string senderId, string recipientId, string reverseRoutingAddress, string documentNumber,
            string orderReferenz, DateTime messageDate)
            : this()
        {
            // Interchange does not have DocumentNumber as not checked on EAN009 (PRICAT).
            // messageRef (unh.1) and documentNumber (bgm.3) are used only inside a Message.

            this.SyntaxIdentifier = "UNOC";
            // This catalogue uses UNOC syntax version 3, while the invoice and order response
            // envelopes use UNOA version 2.
            this.SyntaxVersion = 3;
            // Sender and its qualifier are only set together. An empty senderId leaves both null.
            if (!string.IsNullOrEmpty(senderId))
            {
                this.SenderId = senderId;
                this.PartnerIDCodeQualifier = "14";
            }
            // Recipient and ParterIDCode are only set together. An empty recipientId leaves both
            // null.
            if (!string.IsNullOrEmpty(recipientId))
            {
                this.RecipientId = recipientId;
                this.ParterIDCode = "14";
            }
            this.ReverseRoutingAddress = reverseRoutingAddress;
            // A fixed prefix plus the full UTC tick count. The trailer reference below repeats it.
            this.ControlRef = "ZALRARIA" + DateTime.UtcNow.Ticks.ToString();
            this.TrailerControlReference = this.ControlRef;
            this.TrailerControlCount = 1;
            // This is local time, while the control reference uses UTC ticks.
            this.DateOfPreparation = DateTime.Now;
            // This agreement value differs from the plain EANCOM used by the other envelopes.
            this.CommunicationsAgreementID = "EANCOM 52";
            // Fixed PRICAT D 01B EAN009 codes. MessageRef and the trailer reference are both
            // "MREF" plus the document number.
            this.Message = new EdifactPricat_Dto()
            {
                MessageName = "9",
                MessageType = "PRICAT",
                Version = "D",
                ReleaseNumber = "01B",
                ControllingAgency = "UN",
                AssociationAssignedCode = "EAN009",
                MessageFunction = 9,
                MessageRef = "MREF" + documentNumber,
                DocumentNumber = documentNumber,
                MessageDate = Date_Dto.MessageDate(messageDate), // yyyyMMdd
                TrailerMessageReference = "MREF" + documentNumber,
            };
            Message.TrailerMessageSegmentsCount = 999; // must be recalculated later!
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
        public EdifactPricat_Dto Message { get; set; }
        public Int32 TrailerControlCount { get; set; }
        public string TrailerControlReference { get; set; }
    }
}

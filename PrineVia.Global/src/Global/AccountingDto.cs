/*
 * Plain accounting record with billing, document, reference and reason strings, a fee, a settled
 * flag and four timestamps.
 */
using System;

namespace PrineVia.Global
{
    public class AccountingDto
    {
        public string Id { get; set; }
        public int BillingYear { get; set; }
        public string BillingPeriod { get; set; }
        public string ParticipantId { get; set; }
        public string ParticipantPartnerId { get; set; }
        public string Description { get; set; }
        public string Topic { get; set; }
        public string DocumentNumber { get; set; }
        public string Filename { get; set; }
        public string TransactionID { get; set; }
        public string EBillAccountID { get; set; }
        public string ESRReference { get; set; }
        public string ReasonCode { get; set; }
        public string ReasonText { get; set; }
        public string Hash { get; set; }
        public double Fee { get; set; }
        public bool Settled { get; set; }
        public DateTime? Modified { get; set; }
        /// <summary>
        /// Stamped with the UTC time at construction, and any later assignment replaces it.
        /// Modified, Billed and NotificationSent stay null until they are set.
        /// </summary>
        public DateTime Created { get; set; } = DateTime.UtcNow;
        public DateTime? Billed { get; set; }
        public DateTime? NotificationSent { get; set; }
    }
}

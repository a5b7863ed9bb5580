/*
 * Participant and partner IDs, a secret, a relative path and a ZUGFeRD InvoiceDescriptor held as
 * plain settable properties.
 */
using PrineVia.Global.ZUGFeRD;

namespace PrineVia.Global
{
    public class ZalraRiaZUGFeRDContainerDto
    {
        public string ParticipantId { get; set; }
        public string SharedSecret { get; set; }
        public string ParticipantPartnerId { get; set; }
        public string RelativePath { get; set; }
        public InvoiceDescriptor ZUGFeRD_Invoice { get; set; }
    }
}

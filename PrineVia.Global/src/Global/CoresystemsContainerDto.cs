    /*
     * Participant, partner, user code, secret and template strings held as plain settable
     * properties.
     */
    namespace PrineVia.Global
{
    public class CoresystemsContainerDto
    {
        public string ParticipantId { get; set; }
        public string Usercode { get; set; }
        public string SharedSecret { get; set; }
        public string ParticipantPartnerId { get; set; }
        public string TemplateIdentifier { get; set; }
    }
}

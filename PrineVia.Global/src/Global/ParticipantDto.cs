/*
 * Describes a participant with its id, active flag, alias, name, platform, running mode, identity,
 * creation time, two external numeric ids and a gateway password, plus a contact record with
 * address and technical contact details. The two long ids default to 0 and Contact stays null
 * until assigned.
 */
using System;

namespace PrineVia.Global
{
    public class ParticipantDto
    {
        public string Id { get; set; }
        public bool Active { get; set; }
        public string Alias { get; set; }
        public string Name { get; set; }
        public Platform Platform { get; set; }
        public RunningMode RunningMode { get; set; }
        public string Identity { get; set; }
        public DateTime Created { get; set; }
        public long ZendeskUserId { get; set; }
        public long EBillID { get; set; }
        public string GatewayPassword { get; set; }
        public ParticipantContactDto Contact { get; set; }
    }

    public class ParticipantContactDto
    {
        public string Id { get; set; }
        public string Name { get; set; }
        public string Address { get; set; }
        /// <summary>
        /// Zip is a nullable int, so it is null when not given and holds digits only.
        /// </summary>
        public int? Zip { get; set; }
        public string City { get; set; }
        public string TechContact { get; set; }
        public string TechEmail { get; set; }
        public string TechPhone { get; set; }
    }
}

/*
 * Describes a relation between a participant and a partner: type and subtype, platform, running
 * mode, endpoint, both participant ids with optional substitute ids, the embedded participant
 * records, usage counters with two thresholds, and a list of typed configuration values. The ids
 * and the embedded ParticipantDto objects are separate members, and nothing here keeps them in
 * step.
 */
using System;
using System.Collections.Generic;

namespace PrineVia.Global
{
    public class RelationDto
    {
        public string Id { get; set; }
        public bool Active { get; set; }
        public Platform Platform { get; set; }
        public RelationTypes RelationType { get; set; }
        public RelationSubTypes RelationSubType { get; set; }
        public RunningMode RunningMode { get; set; }
        public DateTime Created { get; set; }
        public string Endpoint { get; set; }
        public string ParticipantId { get; set; }
        public string ParticipantPartnerId { get; set; }

        public ParticipantDto Participant { get; set; }
        public ParticipantDto ParticipantPartner { get; set; }

        public string SubstitutParticipantId { get; set; }
        public string SubstitutParticipantPartnerId { get; set; }

        public int UsageCount { get; set; }
        public int WarningThreshold { get; set; }
        public int GraceLimitThreshold { get; set; }
        public DateTime UsageSince { get; set; }
        /// <summary>
        /// Config starts as an empty list, so callers can add entries without a null check.
        /// </summary>
        public List<ValueV2Dto> Config { get; set; } = new List<ValueV2Dto>();
    }
}

/*
 * Defines a tree of plain data holders with no logic. A response carries a login value, a Meta
 * with a service type, and a Payload. The Payload in turn holds an ArtifactTemplate plus lists of
 * Tenant and User records. Every member is a public auto-property, so nothing validates or fills
 * values: unset strings, objects and lists stay null, and value-type members take their defaults.
 */
using System;
using System.Collections.Generic;

namespace PrineVia.Core
{
    public class LicensePortalResponse
    {
        /// <summary>
        /// Typed as object, so it accepts any value, and callers must cast or inspect it before
        /// use.
        /// </summary>
        public object login { get; set; }
        public Meta meta { get; set; }
        public Payload payload { get; set; }
    }

    public class Meta
    {
        public string serviceType { get; set; }
    }

    public class Payload
    {
        public string accountId { get; set; }
        public ArtifactTemplate artifactTemplate { get; set; }
        public string basePath { get; set; }
        public string dbPassword { get; set; }
        public string dbUserName { get; set; }
        public string identity { get; set; }
        public string name { get; set; }
        public string sapServerName { get; set; }
        public string sapServerType { get; set; }
        public string sapLicServerName { get; set; }
        public string sapServiceLayerName { get; set; }
        public object databaseTenant { get; set; }
        public string setupId { get; set; }
        /// <summary>
        /// Both lists stay null until assigned, so code reading them should check for null before
        /// enumerating.
        /// </summary>
        public List<Tenant> tenants { get; set; }
        public List<User> users { get; set; }
        public string timestamp { get; set; }
        public string hardwareId { get; set; }
        public object systemNumber { get; set; }
        public object publicKey { get; set; }
        public bool usePublicKey { get; set; }
        public object privateKeyPath { get; set; }
        public object sapVersion { get; set; }
    }

    public class ArtifactTemplate
    {
        public string gitlabJobName { get; set; }
        public int gitlabProjectId { get; set; }
        public string gitlabRefName { get; set; }
    }

    public class Tenant
    {
        public bool active { get; set; }
        /// <summary>
        /// Non-nullable, so a tenant whose date was never set reads as DateTime.MinValue rather
        /// than null.
        /// </summary>
        public DateTime artifactDate { get; set; }
        public bool checkInbound { get; set; }
        public string directory { get; set; }
        public string gitlabJobName { get; set; }
        public int gitlabProjectId { get; set; }
        public string gitlabRefName { get; set; }
        /// <summary>
        /// An int that is 0 when unset; nothing here checks that it lies in the valid port range of
        /// 1 to 65535.
        /// </summary>
        public int port { get; set; }
        public string sapCompanyDB { get; set; }
        public string sapPassword { get; set; }
        public string sapUser { get; set; }
        public string serviceName { get; set; }
        public bool testSystem { get; set; }
        public bool suspended { get; set; }
        public string prineviaLicense { get; set; }
        public string installNo { get; set; }
        public bool autoDeploy { get; set; }
    }
}

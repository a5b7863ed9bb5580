/*
 * Application-wide settings contract covering connection strings, SAP connection values, host
 * paths, NetMQ bus values, Swagger and CORS switches, licence portal credentials and installation
 * identity. Most members are get-only. The primary authorization and gateway values,
 * SapCompanyName and HostUrl also have setters, so they can change after construction. AddSetting
 * and GetSetting give keyed access alongside the typed properties.
 */
using System;

namespace PrineVia.Core
{
    public interface IConfig
    {
        /// <summary>
        /// The Alt authorization and gateway values are get-only, unlike the primary ones declared
        /// below, which can be set.
        /// </summary>
        string AuthorizationAltUrl { get; }
        string AuthorizationAltApiSecret { get; }
        string GatewayHostAltUrl { get; }
        /// <summary>
        /// Boolean switches named for V2 variants of upload/download, Docuvita, EDIFACT and e-bill
        /// handling.
        /// </summary>
        bool UseUpDownloadV2 { get; }
        bool UseDocuvitaV2 { get; }
        bool UseEdifactV2 { get; }
        bool UseEBillV2 { get; }

        string AuthorizationUrl { get; set; }
        string AuthorizationApiSecret { get; set; }
        string GatewayHostUrl { get; set; }
        string GatewayUser { get; set; }
        string GatewayPassword { get; set; }

        string MongoConnection { get; }
        string SqlServerConnection { get; }
        string HanaServerConnection { get; }

        string DbUserName { get; }
        string DbPassword { get; }

        string SapServerName { get; }
        string SapLicServerName { get; }
        string SapServiceLayerName { get; }
        /// <summary>
        /// SapServerType is a plain int, so the implementation decides which values are valid.
        /// </summary>
        int SapServerType { get; }
        bool SapB1sNoSSL { get; }
        bool IsHana { get; }
        string SapCompanyDB { get; }
        string SapCompanyName { get; set; }
        string SapUser { get; }
        string SapPassword { get; }

        string HostUrl { get; set; }
        string HostPathBase { get; }
        string HostApp { get; }
        string RootApp { get; }
        string DataPath { get; }
        string ImportPath { get; }
        string LogPath { get; }
        string PidPath { get; }

        string NetMqListener { get; }
        string NetMqHost { get; }
        bool GraylogEnabled { get; }
        string Customer { get; }
        int NetMqPort { get; }
        int NetMqLongRunningPort { get; }
        /// <summary>
        /// NetMqPort, NetMqLongRunningPort and NetMqSenderTimeout have the same types as the three
        /// IBusConfig port and timeout members.
        /// </summary>
        TimeSpan NetMqSenderTimeout { get; }
        bool NoScheduler { get; }        
        string CustomerNamespace { get; }
        string CustomerEnvironment { get; }
        string AuthorityName { get; }
        string PortOverride { get; }

        bool SwaggerEnabled { get; }
        bool SwaggerReadOnly { get; }
        string SwaggerVerbs { get; }
        bool UseCors { get; }

        string LicensePortalHost { get; }
        string LicensePortalTokenEndpoint { get; }
        string LicensePortalClientId { get; }
        string LicensePortalUserName { get; }
        string LicensePortalPassword { get; }

        string HardwareKey { get; }
        string InstallationId { get; }

        void AddSetting(string key, string value);
        /// <summary>
        /// Here defaultValue has no default, unlike IConfigExtended.GetSetting, so callers must
        /// always pass one.
        /// </summary>
        string GetSetting(string key, string defaultValue);

        string GetSqlConnectionString();
    }
}

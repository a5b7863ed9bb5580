/*
 * Collects the program's setting names and two literal values as compile-time string constants, so
 * code that reads a setting can use an identifier instead of repeating the text. Because they are
 * const, each value is copied into every assembly that uses it at build time, so a changed value
 * takes effect there only after those assemblies are rebuilt.
 */
namespace PrineVia.Core;

public static class Constants
{
    /// <summary>
    /// The four Use...V2 keys share one naming pattern; only the names are defined here, not the
    /// type or default of the values read under them.
    /// </summary>
    public const string ConfigUseUpDownloadV2Key = "UseUpDownloadV2";

    public const string ConfigUseDocuvitaV2Key = "UseDocuvitaV2";

    public const string ConfigUseEdifactV2Key = "UseEdifactV2";

    public const string ConfigUseEBillV2Key = "UseEBillV2";

    /// <summary>
    /// Each Authorization setting comes as a pair of a URL key and an API secret key, with a
    /// separate Alt pair alongside the primary one.
    /// </summary>
    public const string ConfigAuthorizationAltUrlKey = "AuthorizationAltUrl";

    public const string ConfigAuthorizationAltApiSecretKey = "AuthorizationAltApiSecret";

    public const string ConfigAuthorizationUrlKey = "AuthorizationUrl";

    public const string ConfigAuthorizationApiSecretKey = "AuthorizationApiSecret";

    public const string ConfigLogPathKey = "LogPath";

    public const string ConfigPidPathKey = "PidPath";

    public const string ConfigDataPathKey = "DataPath";

    public const string ConfigImportPathKey = "ImportPath";

    public const string ConfigHostUrlKey = "HostUrl";

    public const string ConfigHostPathBaseKey = "HostPathBase";

    public const string ConfigGatewayHostUrlKey = "GatewayHostUrl";

    public const string ConfigGatewayHostAltUrlKey = "GatewayHostAltUrl";

    public const string ConfigHostAppKey = "HostApp";

    public const string ConfigRootAppKey = "RootApp";

    /// <summary>
    /// The NetMq settings give the port twice, a regular one and a long-running one, each under its
    /// own key.
    /// </summary>
    public const string ConfigNetMqHostKey = "NetMqHost";

    public const string ConfigNetMqListenerKey = "NetMqListener";

    public const string ConfigNetMqPortKey = "NetMqPort";

    public const string ConfigNetMqLongRunningPortKey = "NetMqLongRunningPort";

    public const string ConfigNetMqSenderTimeoutKey = "NetMqSenderTimeout";

    public const string ConfigMongoConnectionKey = "MongoConnection";

    /// <summary>
    /// The three Mongo keys starting here use upper-case, underscore-separated names unlike every
    /// other value in this class, so they must be supplied with exactly this spelling.
    /// </summary>
    public const string ConfigMongoPortAndAddrKey = "MONGO_PORT_27017_TCP_ADDR";

    public const string ConfigMongoUserKey = "MONGO_USER";

    public const string ConfigMongoPwdKey = "MONGO_PWD";

    public const string ConfigSqlServerConnectionKey = "SqlServerConnection";

    public const string ConfigHanaServerConnectionKey = "HanaServerConnection";

    public const string ConfigDbUserNameKey = "DbUserName";

    public const string ConfigDbPasswordKey = "DbPassword";

    public const string ConfigSapServerNameKey = "SapServerName";

    public const string ConfigSapLicServerNameKey = "SapLicServerName";

    public const string ConfigSapServiceLayerNameKey = "SapServiceLayerName";

    public const string ConfigSapServerTypeKey = "SapServerType";

    public const string ConfigSapB1sNoSSLKey = "SapB1sNoSSL";

    public const string ConfigSapCompanyDBKey = "SapCompanyDB";

    public const string ConfigSapCompanyNameKey = "SapCompanyName";

    public const string ConfigSapUserKey = "SapUser";

    public const string ConfigSapPasswordKey = "SapPassword";

    public const string ConfigStartHostKey = "StartHost";

    public const string ConfigStartWorkerKey = "StartWorker";

    public const string ConfigGatewayUserKey = "GatewayUser";

    public const string ConfigGatewayPasswordKey = "GatewayPassword";

    public const string ConfigGraylogEnabledKey = "GraylogEnabled";

    public const string ConfigCustomerKey = "Customer";

    /// <summary>
    /// Several identifiers from here on drop the Key suffix, and the Jsonata ones also drop the
    /// Config prefix, yet their values are setting names just like the others.
    /// </summary>
    public const string ConfigCustomerNamespace = "CustomerNamespace";

    public const string ConfigCustomerEnvironment = "CustomerEnvironment";

    public const string ConfigAuthorityName = "AuthorityName";

    public const string ConfigPortOverride = "PortOverride";

    public const string ConfigSwaggerEnabled = "SwaggerEnabled";

    public const string ConfigSwaggerReadOnly = "SwaggerReadOnly";

    public const string ConfigSwaggerVerbs = "SwaggerVerbs";

    public const string ConfigNoSchedulerKey = "NoScheduler";

    public const string ConfigUseCors = "UseCors";

    public const string JsonataHost = "JSONataHost";

    public const string JsonataUser = "JSONataUser";

    public const string JsonataPassword = "JSONataPassword";

    public const string ConfigLicensePortalHost = "LicensePortalHost";

    public const string ConfigLicensePortalTokenEndpoint = "LicensePortalTokenEndpoint";

    public const string ConfigLicensePortalClientId = "LicensePortalClientId";

    public const string ConfigLicensePortalUserName = "LicensePortalUserName";

    public const string ConfigLicensePortalPassword = "LicensePortalPassword";

    public const string ConfigHardwareKey = "HardwareKey";

    public const string ConfigInstallationId = "InstallationId";

    /// <summary>
    /// Unlike the entries above, this value is a user id itself rather than the name of a setting.
    /// </summary>
    public const string AdminUserId = "admin";

    /// <summary>
    /// A literal colon-separated client credential rather than a setting name; being const, it is
    /// compiled into the assembly as it stands.
    /// </summary>
    public const string BasicAuth = "client:<basic-auth-secret>";
}

/*
 * Holds string settings under lower-cased keys, so lookups ignore case, and exposes them as typed
 * properties with defaults. Each getter reads and, where needed, parses the stored text on every
 * access, so a later AddSetting changes what later reads return. Some properties also take an
 * assigned value, used only when no setting with that key was added. Password getters try to
 * decrypt the stored text and fall back to it unchanged. GetSqlConnectionString builds a
 * connection string by putting other settings into a template.
 */
using System;
using System.Collections.Generic;
using System.IO;
using PrineVia.Global;

#pragma warning disable 1591
namespace PrineVia.Core
{
    public class PrineViaConfig : IConfig
    {
        /// <summary>
        /// Keys are always stored lower-cased, so "HostUrl" and "hosturl" refer to one entry.
        /// </summary>
        private readonly Dictionary<string, string> _settings = new Dictionary<string, string>();

        public void AddSetting(string key, string value)
        {
            // A null or empty value is ignored, so any earlier value for that key stays in place;
            // this also means a stored value is never empty.
            if (string.IsNullOrEmpty(value)) return;
            // A repeated key replaces the earlier value instead of throwing.
            if (!_settings.ContainsKey(key.ToLower()))
                _settings.Add(key.ToLower(), value);
            else
                _settings[key.ToLower()] = value;
        }

        /// <summary>
        /// Returns the default only when the key was never added with a non-empty value.
        /// </summary>
        public string GetSetting(string key, string defaultValue)
        {
            return _settings.ContainsKey(key.ToLower()) ? _settings[key.ToLower()] : defaultValue;
        }

        /// <summary>
        /// bool.Parse accepts "true" or "false" in any letter case and throws FormatException on
        /// other text, such as "1" or "yes".
        /// </summary>
        public bool UseUpDownloadV2 => bool.Parse(GetSetting("UseUpDownloadV2", "false"));
        public bool UseDocuvitaV2 => bool.Parse(GetSetting("UseDocuvitaV2", "false"));
        public bool UseEdifactV2 => bool.Parse(GetSetting("UseEdifactV2", "false"));
        public bool UseEBillV2 => bool.Parse(GetSetting("UseEBillV2", "false"));

        public string AuthorizationAltUrl => GetSetting("AuthorizationAltUrl", null);
        public string AuthorizationAltApiSecret => GetSetting("AuthorizationAltApiSecret", null);
        public string GatewayHostAltUrl => GetSetting("GatewayHostAltUrl", null);

        private string _authorizationUrl;
        public string AuthorizationUrl
        {
            // A stored setting wins over a value assigned through the setter; the assigned value
            // is used only when GetSetting returns null for a missing key.
            get => GetSetting("AuthorizationUrl", null) ?? _authorizationUrl;
            set => _authorizationUrl = value;
        }

        private string _authorizationApiSecret;
        public string AuthorizationApiSecret
        {
            get => GetSetting("AuthorizationApiSecret", null) ?? _authorizationApiSecret;
            set => _authorizationApiSecret = value;
        }

        private string _hostUrl;
        private string _gatewayHostUrl;
        public string GatewayHostUrl
        {
            get => GetSetting("GatewayHostUrl", null) ?? _gatewayHostUrl;
            set => _gatewayHostUrl = value;
        }

        private string _gatewayUser;
        public string GatewayUser
        {
            get => GetSetting("GatewayUser", null) ?? _gatewayUser;
            set => _gatewayUser = value;
        }

        private string _gatewayPassword;
        public string GatewayPassword
        {
            get => GetSetting("GatewayPassword", null) ?? _gatewayPassword;
            set => _gatewayPassword = value;
        }

        public string HostUrl
        {
            get => GetSetting("HostUrl", null) ?? _hostUrl;
            set => _hostUrl = value;
        }

        public string HostPathBase => GetSetting("HostPathBase", "/");
        public string StartHost => GetSetting("StartHost", null);
        public string StartWorker => GetSetting("StartWorker", null);
        public string HostApp => GetSetting("HostApp", null);
        public string RootApp => GetSetting("RootApp", null);
        public string ImportPath => GetSetting("ImportPath", null);
        public string PidPath => GetSetting("PidPath", Path.Combine("c:\\", "temp", "PrineVia", "pids"));
        public string DataPath => GetSetting("DataPath", null);
        public string LogPath => GetSetting("LogPath", Path.Combine("c:\\", "temp", "PrineVia", "logs"));

        public string MongoConnection
        {
            get
            {
                string mongoConnection = GetSetting("MongoConnection", null);
                string mongoHost = GetSetting("MONGO_PORT_27017_TCP_ADDR", null);

                // Without a separate Mongo host setting, the configured connection string is
                // returned unchanged.
                if (string.IsNullOrEmpty(mongoHost))
                {
                    return mongoConnection;
                }
                else
                {
                    string mongoUser = GetSetting("MONGO_USER", null);
                    string mongoPwd = GetSetting("MONGO_PWD", null);

                    int lastSlashIndex = mongoConnection.LastIndexOf("/");

                    return $"mongodb://{mongoUser}:{mongoPwd}@{mongoHost}{mongoConnection.Substring(lastSlashIndex)}";
                }
            }
        }

        public string NetMqHost => GetSetting("NetMqHost", "tcp://localhost:5557");
        public string NetMqListener => GetSetting("NetMqListener", "tcp://*");
        /// <summary>
        /// int.Parse throws on non-numeric text, so a bad port value fails on each read.
        /// </summary>
        public int NetMqPort => int.Parse(GetSetting("NetMqPort", "5557"));

        public int NetMqLongRunningPort => int.Parse(GetSetting("NetMqLongRunningPort", "0"));

        /// <summary>
        /// The value is in seconds and may be fractional, e.g. "2.5" gives 2.5 seconds;
        /// double.Parse uses the current culture's decimal separator.
        /// </summary>
        public TimeSpan NetMqSenderTimeout => TimeSpan.FromSeconds(double.Parse(GetSetting("NetMqSenderTimeout", "1")));

        /// <summary>
        /// Fills the SqlServerConnection template by plain text replacement, so only the four
        /// listed placeholders change and any missing placeholder is simply left out.
        /// </summary>
        public string GetSqlConnectionString()
        {
            var connectionString = SqlServerConnection;

            // With all defaults this produces "Data Source=localhost;Initial Catalog=;…;User
            // ID=sa;…", with the DbPassword result in the password slot.
            connectionString = connectionString.Replace("{DATASOURCE}", SapServerName);
            connectionString = connectionString.Replace("{DATABASE}", SapCompanyDB);
            connectionString = connectionString.Replace("{DB_USER}", DbUserName);
            connectionString = connectionString.Replace("{DB_PASSWORD}", DbPassword);
            return connectionString;
        }

        public string SqlServerConnection => GetSetting("SqlServerConnection", "Data Source={DATASOURCE};Initial Catalog={DATABASE};Persist Security Info=True;User ID={DB_USER};Password={DB_PASSWORD}");
        public string HanaServerConnection => GetSetting("HanaServerConnection", "Server={DATASOURCE};UserID={DB_USER};Password={DB_PASSWORD}");

        public string DbUserName => GetSetting("DbUserName", "sa");
        public string DbPassword
        {
            get
            {
                var encryptedPassword = GetSetting("DbPassword", "");
                try
                {
                    // The key comes from DateTimeExtensions.Sequence(TimeSpan.Zero), so a stored
                    // value must have been encrypted with the matching key to decrypt.
                    var password = Rijndael.Decrypt(encryptedPassword, DateTimeExtensions.Sequence(TimeSpan.Zero));
                    return password;
                }
                catch (Exception)
                {
                    // Any decryption failure returns the stored text unchanged, which lets a
                    // setting hold either encrypted or plain text.
                    return encryptedPassword;
                }
            }
        }

        public string SapServerName => GetSetting("SapServerName", "localhost");
        /// <summary>
        /// Follows SapServerName unless SapLicServerName is set explicitly.
        /// </summary>
        public string SapLicServerName => GetSetting("SapLicServerName", SapServerName);
        public string SapServiceLayerName => GetSetting("SapServiceLayerName", ""); 
        public int SapServerType => Int32.Parse(GetSetting("SapServerType", "7"));
        public bool SapB1sNoSSL => bool.Parse(GetSetting("SapB1sNoSSL", "false"));

        /// <summary>
        /// True only when SapServerType parses to 9; the default of 7 gives false.
        /// </summary>
        public bool IsHana => SapServerType == 9;

        public string SapCompanyDB => GetSetting("SapCompanyDB", "");
        /// <summary>
        /// Not backed by a setting; it holds only what callers assign and is null until then.
        /// </summary>
        public string SapCompanyName { get; set; }
        public string Customer => GetSetting("Customer", "");
        public string SapUser => GetSetting("SapUser", "manager");

        public string SapPassword
        {
            get
            {
                var encryptedPassword = GetSetting("SapPassword", "");
                try
                {
                    // Uses the same decryption and plain-text fallback as DbPassword.
                    var password = Rijndael.Decrypt(encryptedPassword, DateTimeExtensions.Sequence(TimeSpan.Zero));
                    return password;
                }
                catch (Exception)
                {
                    return encryptedPassword;
                }
            }
        }
        /// <summary>
        /// Graylog, Swagger and Swagger read-only default to enabled, unlike the other flags here,
        /// which default to off.
        /// </summary>
        public bool GraylogEnabled => bool.Parse(GetSetting("GraylogEnabled", "true"));
        public bool NoScheduler => bool.Parse(GetSetting("NoScheduler", "false"));
        public string CustomerNamespace => GetSetting("CustomerNamespace", "n/a");
        public string CustomerEnvironment => GetSetting("CustomerEnvironment", "Test");
        public string AuthorityName => GetSetting("AuthorityName", "A");
        public string PortOverride => GetSetting("PortOverride", "");

        public bool SwaggerEnabled => bool.Parse(GetSetting("SwaggerEnabled", "true"));
        public bool SwaggerReadOnly => bool.Parse(GetSetting("SwaggerReadOnly", "true"));
        public string SwaggerVerbs => GetSetting("SwaggerVerbs", "Delete, Post, Put, Patch, Get, Options");
        public bool UseCors => bool.Parse(GetSetting("UseCors", "false"));

        public string LicensePortalHost => GetSetting("LicensePortalHost", "");
        public string LicensePortalTokenEndpoint => GetSetting("LicensePortalTokenEndpoint", "");
        public string LicensePortalClientId => GetSetting("LicensePortalClientId", "");
        public string LicensePortalUserName => GetSetting("LicensePortalUserName", "");

        public string LicensePortalPassword
        {
            get
            {
                var encryptedPassword = GetSetting("LicensePortalPassword", "");
                try
                {
                    // Uses the same decryption and plain-text fallback as DbPassword.
                    var password = Rijndael.Decrypt(encryptedPassword, DateTimeExtensions.Sequence(TimeSpan.Zero));
                    return password;
                }
                catch (Exception)
                {
                    return encryptedPassword;
                }
            }
        }
        /// <summary>
        /// An empty string, not null, is returned when these are not set.
        /// </summary>
        public string HardwareKey => GetSetting("HardwareKey", "");
        public string InstallationId => GetSetting("InstallationId", "");
    }
}
#pragma warning restore 1591

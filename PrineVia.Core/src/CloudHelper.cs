/*
 * Talks to a remote gateway over HTTP for the local system. It looks up partner relations, uploads
 * e-bill envelopes, and uploads or downloads files, each against a primary or an alternate host
 * chosen by configuration flags. Every call except the e-bill upload first gets an OAuth
 * client-credentials bearer token through FetchAccessToken. That method finds the token endpoint
 * from an authorization URL and caches the token per URL until it expires. The transfer and e-bill
 * methods log outcomes through the injected logger and also publish a GELF message built from a
 * GraylogDto. The token cache is the only state shared between calls.
 */
using PrineVia.Core.Messages.Commands;
using PrineVia.Global;
using PrineVia.Global.ZalrariaEBill;
using Flurl;
using Flurl.Http;
using Flurl.Http.Content;
using Gelf;
using IdentityModel.Client;
using Microsoft.Extensions.Logging;
using Newtonsoft.Json;
using System.Net;
using System.Net.Http;

namespace PrineVia.Core
{
    /// <summary>
    /// Each public method picks a host and a token source and then delegates or calls the gateway
    /// directly. Relation lookups rethrow exceptions, while the upload and download methods turn
    /// failures into false results.
    /// </summary>
    public class CloudHelper : ICloudHelper
    {
        private readonly ILogger _logger;
        private readonly IConfig _config;

        /// <summary>
        /// Client secrets sent by FetchAccessToken. The first goes with the primary authorization
        /// URL, and the second goes with any URL containing "auth/realms".
        /// </summary>
        public const string xSS = "<client-secret>";
        public const string xSS_V2 = "<client-secret-v2>";

        /// <summary>
        /// Keyed by authorization URL, holding the token and its local-time expiry. An entry is
        /// overwritten when a fresh token is fetched and is never removed, and the cache lives only
        /// as long as this instance.
        /// </summary>
        private readonly Dictionary<string, (string Token, DateTime Expiry)> _tokenCache = new();

        /// <summary>
        /// Both constructors only store their arguments. This one takes a typed logger and the next
        /// takes a plain ILogger.
        /// </summary>
        public CloudHelper(ILogger<CloudHelper> logger, IConfig config)
        {
            _logger = logger;
            _config = config;
        }

        public CloudHelper(ILogger logger, IConfig config)
        {
            _logger = logger;
            _config = config;
        }

        /// <summary>
        /// Uses the primary gateway host with a token from the primary authorization URL.
        /// </summary>
        public async Task<RelationDto?> Relation(GatewayRelationQuery query)
        {
            var result = await GetRelation(query, _config.GatewayHostUrl, GetBearerAccessToken);
            return result;
        }

        /// <summary>
        /// Same lookup against the alternate host, with a token from the alternate authorization
        /// URL.
        /// </summary>
        public async Task<RelationDto?> RelationV2(GatewayRelationQuery query)
        {
            var result = await GetRelation(query, _config.GatewayHostAltUrl, GetBearerAccessTokenV2);
            return result;
        }

        /// <summary>
        /// The token delegate runs first and its result, which may be null when the token request
        /// failed, goes straight to query.Call. A response whose status is not OK is logged at
        /// information level and yields null. Exceptions, including the one FetchAccessToken throws
        /// when discovery fails, are logged and rethrown. Callers therefore get null for a rejected
        /// request but an exception for transport or discovery failures.
        /// </summary>
        private async Task<RelationDto?> GetRelation(GatewayRelationQuery query, string hostUrl, Func<Task<string?>> getTokenFunc)
        {
            try
            {
                var accessToken = await getTokenFunc();

                var result = await query.Call<SingleResponse<RelationDto>>(hostUrl, accessToken);
                if (result.ResponseStatus != HttpStatusCode.OK)
                {
                    _logger.LogInformation(
                        $"GatewayRelationQuery call to {hostUrl} failed! ({(int)result.ResponseStatus} - {result.ResponseMessage})");
                    return null;
                }

                return result.Value;
            }
            catch (Exception e)
            {
                _logger.LogError(e, e.Message);
                throw;
            }
        }

        public async Task<List<RelationDto>?> Relations(GatewayRelationsQuery query)
        {
            var result = await GetRelations(query, _config.GatewayHostUrl, GetBearerAccessToken);
            return result;
        }

        public async Task<List<RelationDto>?> RelationsV2(GatewayRelationsQuery query)
        {
            var result = await GetRelations(query, _config.GatewayHostAltUrl, GetBearerAccessTokenV2);
            return result;
        }

        /// <summary>
        /// Same pattern as GetRelation, but returns the Values list of a ListResponse.
        /// </summary>
        private async Task<List<RelationDto>?> GetRelations(GatewayRelationsQuery query, string hostUrl, Func<Task<string?>> getTokenFunc)
        {
            try
            {
                var accessToken = await getTokenFunc();

                var result = await query.Call<ListResponse<RelationDto>>(hostUrl, accessToken);
                if (result.ResponseStatus != HttpStatusCode.OK)
                {
                    _logger.LogInformation(
                        $"GatewayRelationsQuery call to {hostUrl} failed! ({(int)result.ResponseStatus} - {result.ResponseMessage})");
                    return null;
                }

                return result.Values;
            }
            catch (Exception e)
            {
                _logger.LogError(e, e.Message);
                throw;
            }
        }

        /// <summary>
        /// Authenticates with the caller's credential in an ApiKey header, not with a bearer token.
        /// Returns whether the gateway reported success, the message to show, and a MonitoringDto,
        /// which is null whenever an exception occurred.
        /// </summary>
        public async Task<(bool IsOk, string ResponseMessage, MonitoringDto? Monitoring)> UploadZalrariaEBillFile(Envelope envelop, string credential)
        {
            string responseMessage = "";
            // Built before the try block so the catch branch can still publish it. Machines whose
            // name contains "LORNEDEX" report the customer as DEVELOPMENT, and all others report
            // SapCompanyName.
            var grayLog = new GraylogDto
            {
                Topic = Topic.ZALRARIA,
                SubTopic = SubTopic.EBILLING,
                Customer = Environment.MachineName.Contains("LORNEDEX") ? "DEVELOPMENT" : _config.SapCompanyName,
                CardCode = envelop.Body.DeliveryInfo.ParticipantPartnerId,
                CardName = $"Participants ({envelop.Body.DeliveryInfo.ParticipantId} -> {envelop.Body.DeliveryInfo.ParticipantPartnerId})",
                ReferenceId = $" To: {envelop.Body.DeliveryInfo.ParticipantId} (Invoice: {((BillHeaderType)envelop.Body.Bill.Header!).DocumentID})",
                SapDatabase = _config.SapCompanyDB,
                Direction = Direction.Outbound,
                Origin = "Envelope"
            };

            try
            {
                var xml = envelop.ToXml();
                var content = new StringContent(xml, System.Text.Encoding.UTF8, "application/xml");

                // UseEBillV2 chooses the alternate host with "/ebilling-services/EBilling" or the
                // primary host with "/api/ZUGFeRD". The "UploadZalrariaEBillFile" segment is
                // appended to either base.
                var url = _config.UseEBillV2
                    ? _config.GatewayHostAltUrl + "/ebilling-services/EBilling"
                    : _config.GatewayHostUrl + "/api/ZUGFeRD";

                // AllowHttpStatus(417) stops Flurl from throwing on a 417 reply, so its JSON body
                // is still read into a ResponseBase and reported through IsOK. Other error
                // statuses throw and end in the catch branch.
                ResponseBase? response = await url.AllowHttpStatus(417)
                    .AppendPathSegment("UploadZalrariaEBillFile")
                    .WithHeader("ApiKey", credential)
                    .PostAsync(content)
                    .ReceiveJson<ResponseBase>();

                // TrnsfrTime joins the hour with the zero-padded minute, so 9:05 gives "905" and
                // 14:30 gives 1430. DocEntry needs a numeric DocumentID, because int.Parse throws
                // on anything else and sends control to the catch branch even though the POST has
                // already completed.
                MonitoringDto oMonitoring = new MonitoringDto()
                {
                    MsgType = SubTopic.EBILLING,
                    MsgSubType = "ZUGFeRD",
                    Direction = "O",
                    CardCode = envelop.Body.DeliveryInfo.ParticipantId,
                    CardName = ((BillHeaderType)envelop.Body.Bill.Header!).InvoiceReceivingParty.Address.CompanyName,
                    ObjType = SapObjectTypeEnum.DocOfSalesInvoice,
                    DocNum = ((BillHeaderType)envelop.Body.Bill.Header!).DocumentID,
                    DocEntry = int.Parse(((BillHeaderType)envelop.Body.Bill.Header!).DocumentID),
                    TrnsfrDate = DateTime.Now.ToString("yyyyMMdd"),
                    TrnsfrTime = System.Convert.ToInt32($"{DateTime.Now.Hour}{DateTime.Now.Minute:00}")
                };
                // MsgID starts as the transaction ID and is replaced by a fixed text on success.
                oMonitoring.MsgID = envelop.Body.DeliveryInfo.TransactionID;
                oMonitoring.MsgSubID = ((BillHeaderType)envelop.Body.Bill.Header!).DocumentID;

                responseMessage = response.ResponseMessage;
                // The gateway's own status and message are recorded whether or not the upload
                // succeeded.
                grayLog.Custom1 = "Status code: " + response.ResponseStatus.ToString();

                if (response.IsOK)
                {
                    _logger.LogInformation(responseMessage);

                    grayLog.MessageStatus = MessageStatus.OK;
                    grayLog.FullMessage = responseMessage;
                    oMonitoring.Status = MessageStatus.OK;
                    oMonitoring.MsgID = "Ausgangsrechnung '" + ((BillHeaderType)envelop.Body.Bill.Header!).DocumentID + "' übermittelt";
                    oMonitoring.CustomValue1 = null;
                    oMonitoring.Message = responseMessage;
                }
                else
                {
                    _logger.LogError(responseMessage);

                    grayLog.FullMessage = responseMessage;
                    grayLog.MessageStatus = MessageStatus.Fehler;
                    oMonitoring.Status = MessageStatus.Fehler;
                    oMonitoring.Message = responseMessage;
                }

                // Published on both the success and the failure path, so every completed call
                // leaves one GELF message.
                var attached = GraylogHelper.CreateGelfMessage(grayLog);
                GraylogHelper.GraylogPublisher().Publish(attached);

                return (response.IsOK, responseMessage, oMonitoring);
            }
            catch (Exception ex)
            {
                // Any exception from serialization, the request or building the monitoring record
                // lands here. It is published to GELF and logged, and the method then returns
                // false with no monitoring record.
                responseMessage = "UploadZalrariaEBillFile upload error! -> " + ex.Message;
                grayLog.FullMessage = responseMessage;
                grayLog.MessageStatus = MessageStatus.Fehler;
                var attached = GraylogHelper.CreateGelfMessage(grayLog);
                GraylogHelper.GraylogPublisher().Publish(attached);

                _logger.LogError(new EventId(1), ex, responseMessage);

                return (false, responseMessage, null);
            }
        }

        /// <summary>
        /// Strips the first rootFolderLength characters of the directory name. With a root "C:\Out"
        /// of length 6 and a file in "C:\Out\A\B", the relative path is "\A\B". A length greater
        /// than the directory name makes Substring throw here, outside the other overload's try
        /// block, so the exception reaches the caller.
        /// </summary>
        public async Task<bool> UploadFile(FileInfo file, int rootFolderLength, ZalraRiaSyncronizeUploadFolderCommand message)
        {
            string relativePath = file.DirectoryName!.Substring(rootFolderLength);
            bool isOk = await UploadFile(file, relativePath, message);
            return isOk;
        }

        /// <summary>
        /// The token source follows UseUpDownloadV2, the same flag that picks the host below, so
        /// token and host always come from the same pair. A missing token is only logged, and the
        /// request is still sent.
        /// </summary>
        public async Task<bool> UploadFile(FileInfo file, string relativePath, ZalraRiaSyncronizeUploadFolderCommand message)
        {
            try
            {
                string? accessToken;
                if (_config.UseUpDownloadV2)
                {
                    accessToken = await GetBearerAccessTokenV2();
                }
                else
                {
                    accessToken = await GetBearerAccessToken();
                }

                if (string.IsNullOrEmpty(accessToken))
                {
                    _logger.LogError("Access Token is IsNullOrEmpty");
                }

                // When ReplaceSpecialChars changes the name, the file is renamed on disk before
                // upload. If the move fails, the original file and name are uploaded.
                var fileName = file.Name.ReplaceSpecialChars();
                if (!file.Name.Equals(fileName))
                {
                    var nFile = new FileInfo(Path.Combine(file.Directory!.FullName, fileName));
                    if (FileHelper.TryMove(file, nFile.FullName))
                    {
                        file = nFile;
                    }
                }

                var serviceUrl = _config.UseUpDownloadV2
                    ? _config.GatewayHostAltUrl + "/transfer-services"
                    : _config.GatewayHostUrl + "/api";

                // Identity, partner, relation type, relative path and file name travel as headers,
                // and the file content goes in a multipart field named "files". Flurl's default is
                // kept here, so an error status throws and ends in the catch branch.
                ResponseBase? response = await serviceUrl
                        .AppendPathSegment("Transfere/UploadFile")
                        .WithHeader("fromIdent", _config.GatewayUser!)
                        .WithHeader("sharedSecret", _config.GatewayPassword!)
                        .WithHeader("toIdent", message.ParticipantPartnerId!)
                        .WithHeader("preferedRelationType", message.PreferedRelationType)
                        .WithHeader("relativePath", relativePath)
                        .WithHeader("fileName", file.Name)
                        .WithOAuthBearerToken(accessToken!)
                        .PostMultipartAsync((CapturedMultipartContent mp) =>
                        {
                            mp.AddFile("files", file.FullName);
                        })
                        .ReceiveJson<ResponseBase>();

                // GraylogHelper.GraylogPublisher() is called again at publish time.
                var grayLogPublisher = GraylogHelper.GraylogPublisher();

                var grayLog = new GraylogDto
                {
                    File = file.FullName,
                    Topic = Topic.ZALRARIA,
                    SubTopic = SubTopic.FILE_TRANSFERE,
                    Customer = Environment.MachineName.Contains("LORNEDEX") ? "DEVELOPMENT" : _config.SapCompanyName,
                    CardCode = message.ParticipantPartnerId,
                    CardName = $"Participants ({_config.GatewayUser} -> {message.ParticipantPartnerId})",
                    ReferenceId = $" To: {message.ParticipantPartnerId} (File: {file.Name})",
                    SapDatabase = _config.SapCompanyDB,
                    Direction = Direction.Outbound,
                    Custom1 = "Status code: " + response.ResponseStatus.ToString(),
                    Custom2 = "RelativePath: " + relativePath,
                    Origin = "CloudHelper"
                };

                // Success is taken from the gateway's IsOK flag in the JSON body, not from the
                // HTTP status.
                if (response.IsOK)
                {
                    var responseMessage = $"File '{file.Name}' successfully uploaded for participant '{message.ParticipantPartnerId}'";
                    grayLog.FullMessage = responseMessage;
                    grayLog.MessageStatus = MessageStatus.OK;
                    _logger.LogInformation(responseMessage);
                }
                else
                {
                    var responseMessage = $"Upload of file '{file.Name}' for participant '{message.ParticipantPartnerId}' failed! StatusCode: {response.ResponseStatus} - {response.ResponseMessage}";
                    grayLog.FullMessage = responseMessage;
                    grayLog.MessageStatus = MessageStatus.Fehler;
                    _logger.LogError(responseMessage);
                }

                var attached = GraylogHelper.CreateGelfMessage(grayLog);
                GraylogHelper.GraylogPublisher().Publish(attached);

                return response.IsOK;
            }
            catch (Exception e)
            {
                // Only logs. Unlike the e-bill upload, no GELF message is published for an
                // exception, and control falls through to return false.
                var message1 = $"Upload file: '{file.FullName}' error!";
                _logger.LogError(new EventId(1), e, message1);
            }

            return false;
        }

        /// <summary>
        /// Asks the gateway for the next file waiting for this participant and writes it under
        /// message.RootFolder. It returns true only when a file was written with status 200, and
        /// false when nothing was waiting or any step failed.
        /// </summary>
        public async Task<bool> DownloadFile(ZalraRiaSyncronizeDownloadFolderCommand message)
        {
            // Fills in the configured gateway user before the message is serialized, so the
            // default is part of the request body and stays on the caller's object.
            if (message.ParticipantId == null)
            {
                message.ParticipantId = _config.GatewayUser!;
            }

            string fileName = string.Empty;
            string relativePath = string.Empty;
            FileInfo? file = null;

            try
            {
                // The whole command object is posted as the JSON request body.
                var content = new StringContent(JsonConvert.SerializeObject(message),
                    System.Text.Encoding.UTF8, "application/json");

                var serviceUrl = _config.UseUpDownloadV2
                    ? _config.GatewayHostAltUrl + "/transfer-services"
                    : _config.GatewayHostUrl + "/api";

                var url = serviceUrl.AppendPathSegment("Transfere/SyncronizeDownloadFolder");

                string? accessToken;
                if (_config.UseUpDownloadV2)
                {
                    accessToken = await GetBearerAccessTokenV2();
                }
                else
                {
                    accessToken = await GetBearerAccessToken();
                }

                var result = await url
                    .WithOAuthBearerToken(accessToken!)
                    .SendAsync(HttpMethod.Post, content);

                // 204 means no file is waiting. It returns false without logging or publishing
                // anything.
                if (result.StatusCode == 204)
                {
                    return false;
                }

                // Header names are matched case-insensitively. The file name loses leading slashes
                // and the relative path loses both leading and trailing slashes.
                foreach (var header in result.Headers)
                {
                    if (header.Name.Equals("fileName", StringComparison.OrdinalIgnoreCase))
                    {
                        fileName = header.Value.TrimStart('/');
                    }
                    else if (header.Name.Equals("relativePath", StringComparison.OrdinalIgnoreCase))
                    {
                        relativePath = header.Value.TrimStart('/').TrimEnd('/');
                    }
                }

                // A relative path of "/in/orders/" becomes "in/orders" and then "in\orders".
                relativePath = relativePath.Replace("/", "\\");
                // The root gets exactly one trailing separator, so "C:\Root" does not accept
                // "C:\Root2\x". FileInfo resolves ".." segments, so a header path that climbs out
                // of the root fails the StartsWith check and is rejected.
                var rootPath = Path.GetFullPath(message.RootFolder!).TrimEnd('\\', '/') + Path.DirectorySeparatorChar;
                file = new FileInfo(Path.Combine(message.RootFolder!, relativePath, fileName));
                if (!file.FullName.StartsWith(rootPath, StringComparison.OrdinalIgnoreCase))
                {
                    _logger.LogError($"Download target '{file.FullName}' is outside of root folder '{message.RootFolder}'");
                    return false;
                }
                // An existing file is deleted and a missing directory is created before the empty
                // file name check. A reply without a fileName header can therefore still leave a
                // new directory behind.
                if (file.Exists)
                {
                    file.TryDelete();
                }
                if (!file.Directory!.Exists)
                {
                    Directory.CreateDirectory(file.Directory.FullName);
                }
                if (string.IsNullOrEmpty(fileName))
                {
                    return false;
                }

                // The response body is written to the resolved path only after the checks above.
                await result.ResponseMessage.Content.ReadAsFileAsync(file.FullName, true);

                // graylog
                var grayLogPublisher = GraylogHelper.GraylogPublisher();
                var grayLog = new GraylogDto
                {
                    File = file.FullName,
                    Topic = Topic.ZALRARIA,
                    SubTopic = SubTopic.FILE_TRANSFERE,
                    Customer = Environment.MachineName.Contains("LORNEDEX") ? "DEVELOPMENT" : _config.SapCompanyName,
                    CardCode = message.ParticipantPartnerId,
                    CardName = $"Participants ({message.ParticipantId} -> {message.ParticipantPartnerId})",
                    ReferenceId = $" from: {message.ParticipantPartnerId} (File: {file.Name})",
                    SapDatabase = _config.SapCompanyDB,
                    Direction = Direction.Inbound,
                    Custom1 = "Status code: " + result.StatusCode.ToString(),
                    Custom2 = "RootFolder: " + message.RootFolder,
                    Custom3 = "RelativePath: " + message.RelativePath,
                    Origin = "CloudHelper"
                };

                // 200 -> OK
                if (result.StatusCode == 200)
                {
                    var responseMessage = $"File '{file.Name}' successfully downloaded from participant '{message.ParticipantPartnerId}'";
                    grayLog.FullMessage = responseMessage;
                    grayLog.MessageStatus = MessageStatus.OK;
                    _logger.LogInformation(responseMessage);
                }
                else
                {
                    var responseMessage = $"Download of file '{file.Name}' from participant '{message.ParticipantPartnerId}' failed! StatusCode: {result.StatusCode} - {result.ResponseMessage.ReasonPhrase}";
                    grayLog.FullMessage = responseMessage;
                    grayLog.MessageStatus = MessageStatus.Fehler;
                    _logger.LogError(responseMessage);
                }

                var attached = GraylogHelper.CreateGelfMessage(grayLog);
                GraylogHelper.GraylogPublisher().Publish(attached);

                return result.StatusCode == 200;
            }
            catch (Exception e)
            {
                // An exception after the target path was resolved is logged as an error with the
                // local and remote names. Earlier exceptions, such as a failed request or a failed
                // token fetch, are only warnings because the next run will try again.
                string message1 = "n/a";
                if (file != null)
                {
                    message1 = $"local file '{file.FullName}' remote file '{message.ParticipantId}\\{relativePath}\\{fileName}'";
                    _logger.LogError(new EventId(1), e, "Exception in DownloadFile [" + message1 + "]");
                }
                else
                {
                    _logger.LogWarning(new EventId(1), e, "Exception in DownloadFile [" + message1 + "] (try again next time)");
                }
            }

            return false;
        }

        /// <summary>
        /// Primary authorization URL, paired with the primary gateway host.
        /// </summary>
        private async Task<string?> GetBearerAccessToken()
        {
            var accessToken = await FetchAccessToken(_config.AuthorizationUrl);
            return accessToken;
        }

        /// <summary>
        /// Alternate authorization URL, paired with the alternate gateway host.
        /// </summary>
        private async Task<string?> GetBearerAccessTokenV2()
        {
            var accessToken = await FetchAccessToken(_config.AuthorizationAltUrl);
            return accessToken;
        }

        /// <summary>
        /// A cached token is reused while the current local time is before its expiry. Otherwise
        /// the method discovers the token endpoint, requests a client-credentials token and caches
        /// it under the same URL.
        /// </summary>
        private async Task<string?> FetchAccessToken(string authUrl)
        {
            if (_tokenCache.TryGetValue(authUrl, out var cached) && DateTime.Now < cached.Expiry)
            {
                return cached.Token;
            }

            var clientId = "zalraria.b2b";
            var clientSecret = xSS;

            var scope = "zalraria_services";

            // For realm-style URLs the client ID and secret switch. Because scope is always
            // "zalraria_services" at this point, the switch always yields
            // "zalraria-proxy-api-access".
            if (authUrl.Contains("auth/realms"))
            {
                clientId = "prinevia";
                clientSecret = xSS_V2;
                scope = scope switch
                {
                    "zalraria_services" or "sts_services" => "zalraria-proxy-api-access",
                    _ => scope
                };
            }

            // Discovery reads the authority's metadata to find the token endpoint. RequireHttps =
            // false lets an http authorization URL pass discovery.
            using var client = new HttpClient();

            // discover endpoints from metadata
            var discoVerified = new DiscoveryDocumentRequest { 
                Address = authUrl,
                Policy = new DiscoveryPolicy { RequireHttps = false }
            };

            var disco = await client.GetDiscoveryDocumentAsync(discoVerified);
            // A discovery error throws instead of returning null. That exception reaches callers
            // of GetRelation and is caught inside the upload and download methods.
            if (disco.IsError) throw new Exception(disco.Error!);

            // request token
            var tokenResponse = await client.RequestClientCredentialsTokenAsync(new ClientCredentialsTokenRequest
            {
                Address = disco.TokenEndpoint,

                ClientId = clientId,
                ClientSecret = clientSecret,
                Scope = scope
            });

            // A rejected token request returns null and caches nothing, so the next call tries
            // again.
            if (tokenResponse.IsError)
            {
                _logger.LogError("Unable to get a valid AccessToken -> " + tokenResponse.ErrorDescription);

                return null;
            }

            var token = tokenResponse.AccessToken;
            // The expiry is the local time plus ExpiresIn, so with 300 seconds the token is reused
            // for the next five minutes.
            var expiry = DateTime.Now.AddSeconds(tokenResponse.ExpiresIn);
            _tokenCache[authUrl] = (token!, expiry);

            return token;
        }
    }
}

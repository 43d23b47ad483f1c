/*
 * Maps each operation of the server-client interfaces to one REST route, sends it through one
 * cached HttpClient and turns the reply into a DTO or an exception. Each operation builds its
 * route, either as a literal or through UrlFormatter with path placeholders or query parameters,
 * and sends a JSON, multipart or empty body. It then hands the response to ProcessResponse, which
 * throws on a non-success status and otherwise deserializes with the shared JSON options. Any
 * failure that is not already a ServerRequestException is wrapped in one that carries the HTTP
 * method and route. The HttpClient property rebuilds the cached client when the configured server
 * address changes, and the private handler attaches the current session id as the Authorization
 * header on each send.
 */
using System;
using System.IO;
using System.Net.Http;
using System.Net.Http.Headers;
using System.Net.Http.Json;
using System.Security.Cryptography;
using System.Text;
using System.Threading;
using System.Threading.Tasks;

namespace IxveNor.Client
{
    /// <summary>
    /// Every interface member is implemented explicitly, so callers reach the operations only
    /// through an interface-typed reference. This also lets members with the same name and
    /// signature live side by side with different routes, for example GetInfoAsync of
    /// IHelpServerClient and IInfoServerClient, GetDatabasesAsync of IReorganisationServerClient
    /// and ISqlServerLoggingServerClient, and GetSettingsAsync of ILdapServerClient and
    /// IUserManagementServerClient. The instance owns one lazily built HttpClient in _httpClient,
    /// which Dispose releases.
    /// </summary>
    public class ServerClient : IBackupManagementServerClient, IClientLoggingServerClient, ICloudServicesServerClient,
        IDatanormServerClient, IDataReductionServerClient, IDataUpdateServerClient, IDefaultTenantServerClient,
        IDmsAdministrationServerClient, IDocumentDefinitionServerClient, IHelpServerClient, IInfoServerClient,
        ILayoutManagementServerClient, ILdapServerClient, ILicenceServerClient, ILocalizationServerClient,
        ILockManagementServerClient, ILoggingServerClient, IMacroManagementServerClient, IMaintenanceServerClient,
        IMasterDataServerClient, IPayrollsServerClient, IReorganisationServerClient, ISessionLicenceServerClient,
        ISessionManagementServerClient,
        ISetupServerClient, ISqlServerLoggingServerClient, ITenantServerClient, IToolboxServerClient,
        IUserManagementServerClient, IWebUpdateServerClient, IServerClient, IDisposable
    {
        /// <summary>
        /// All three dependencies are required and checked before any field is set, so a null
        /// argument fails here rather than on the first request. The settings provider is read on
        /// each HttpClient access, the session provider on each send by the handler, and the
        /// certificate validator during TLS validation of a client that has been built.
        /// </summary>
        public ServerClient(
            IServerClientSettingsProvider serverClientSettingsProvider,
            IServerClientSessionProvider sessionStorage,
            ICertificateValidator certificateValidator)
        {
            ServerClientSettingsProvider = serverClientSettingsProvider ??
                                           throw new ArgumentNullException(nameof(serverClientSettingsProvider));
            SessionStorage = sessionStorage ?? throw new ArgumentNullException(nameof(sessionStorage));
            CertificateValidator =
                certificateValidator ?? throw new ArgumentNullException(nameof(certificateValidator));
        }

        /// <summary>
        /// GetHttpClient reads these settings on each access, so a changed server address takes
        /// effect on the next request without a new ServerClient.
        /// </summary>
        private IServerClientSettingsProvider ServerClientSettingsProvider { get; }
        /// <summary>
        /// Each new SessionRequestMessageHandler receives this provider and asks it for the session
        /// id on every outgoing request.
        /// </summary>
        private IServerClientSessionProvider SessionStorage { get; }
        /// <summary>
        /// Its IsTrusted method becomes the handler's server certificate callback, which decides
        /// whether the server's TLS certificate is accepted.
        /// </summary>
        private ICertificateValidator CertificateValidator { get; }
        /// <summary>
        /// This is not a cached field. Each access runs GetHttpClient, which rereads the settings
        /// and may dispose and rebuild the client. Every operation below reads it once per request,
        /// so the client it gets matches the server address configured at that moment.
        /// </summary>
        protected HttpClient HttpClient => GetHttpClient();

        /// <summary>
        /// Virtual so that derived clients can release their own resources as well. Disposing only
        /// drops the cached client. A later HttpClient access builds a fresh one through
        /// GetHttpClient, so the instance still works after Dispose.
        /// </summary>
        public virtual void Dispose()
        {
            ReleaseClientAndHandler();
        }

        #region IBackupManagementServerClient

        /// <summary>
        /// Reads the list of automatic backup settings. The server's JSON is expected to be an
        /// object whose Value property holds the array, the ODataValue envelope, and only that
        /// inner array is returned.
        /// </summary>
        async Task<AutoBackupSettingsReadDto[]> IBackupManagementServerClient.GetAutoBackupSettingsAsync(CancellationToken cancellationToken)
        {
            // The route is a literal here, so the catch blocks below repeat the same string to
            // label the exception.
            try
            {
                // With using var the response is disposed when the method exits, which is after
                // ProcessResponse has read the body.
                using var response =
                    await HttpClient.GetAsync("/api/BackupManagement/AutoBackupSettings", cancellationToken);
                // The generic type argument must match the reply's shape. Reading an envelope as a
                // bare array, or the reverse, fails in deserialization and ends up wrapped by the
                // catch below.
                var odataResponse =
                    await ProcessResponse<ODataValue<AutoBackupSettingsReadDto[]>>(response, HttpMethod.Get,
                        "/api/BackupManagement/AutoBackupSettings");
                // The envelope object is discarded and only its Value array reaches the caller.
                return odataResponse.Value;
            }
            catch (ServerRequestException)
            {
                // ProcessResponse throws ServerRequestException with status, method and route
                // already set. It is rethrown unchanged so the second catch does not wrap it a
                // second time.
                throw;
            }
            catch (Exception exception)
            {
                // Anything else, such as a connection failure, a JSON error or cancellation
                // through the token, is wrapped with the same method and route. Callers of these
                // methods therefore catch a single exception type.
                throw new ServerRequestException(exception, HttpMethod.Get,
                    "/api/BackupManagement/AutoBackupSettings");
            }
        }

        /// <summary>
        /// Creates an automatic backup setting from an AutoBackupSettingsUpdateDto. The request
        /// body is serialized with the same default JSON options that replies are read with, so
        /// property naming matches in both directions. The created DTO is read from the reply.
        /// </summary>
        async Task<AutoBackupSettingsCreatedDto> IBackupManagementServerClient.PostAutoBackupSettingsAsync(AutoBackupSettingsUpdateDto body, CancellationToken cancellationToken)
        {
            try
            {
                // PostAsJsonAsync serializes body into the request stream. A serialization failure
                // surfaces as an exception and is wrapped below.
                using var response =
                    await HttpClient.PostAsJsonAsync("/api/BackupManagement/AutoBackupSettings", body,
                        JsonExtensions.GetDefaultJsonSerializeOptions(), cancellationToken);
                // The awaited result is returned from inside the using scope, so the response is
                // still open while its JSON is read.
                return await ProcessResponse<AutoBackupSettingsCreatedDto>(response, HttpMethod.Post,
                    "/api/BackupManagement/AutoBackupSettings");
            }
            catch (ServerRequestException)
            {
                throw;
            }
            catch (Exception exception)
            {
                throw new ServerRequestException(exception, HttpMethod.Post, "/api/BackupManagement/AutoBackupSettings");
            }
        }

        /// <summary>
        /// The URL is built before the try block so both catch blocks can report the concrete
        /// route. A failure inside UrlFormatter itself is therefore not wrapped in
        /// ServerRequestException.
        /// </summary>
        async Task IBackupManagementServerClient.DeleteAutoBackupSettingsByIdentifierAsync(string identifier, CancellationToken cancellationToken)
        {
            // ReplaceUrlParameter fills the {identifier} placeholder. With identifier 7 the route
            // becomes /api/BackupManagement/AutoBackupSettings/7.
            var url = UrlFormatter.Begin("/api/BackupManagement/AutoBackupSettings/{identifier}")
                .ReplaceUrlParameter("{identifier}", identifier).Result;
            // From here on, the same substituted url is used for the request and for every
            // exception's route.
            try
            {
                using var response = await HttpClient.DeleteAsync(url, cancellationToken);
                // The non-generic ProcessResponse only checks the status. A body sent with a
                // success reply is never read.
                await ProcessResponse(response, HttpMethod.Delete, url);
            }
            catch (ServerRequestException)
            {
                throw;
            }
            catch (Exception exception)
            {
                throw new ServerRequestException(exception, HttpMethod.Delete, url);
            }
        }

        /// <summary>
        /// Uses the same route as the delete and put variants, and the HTTP verb alone selects the
        /// server action. A 204 No Content reply yields null instead of an exception.
        /// </summary>
        async Task<AutoBackupSettingsReadDto> IBackupManagementServerClient.GetAutoBackupSettingsByIdentifierAsync(string identifier, CancellationToken cancellationToken)
        {
            var url = UrlFormatter.Begin("/api/BackupManagement/AutoBackupSettings/{identifier}")
                .ReplaceUrlParameter("{identifier}", identifier).Result;
            try
            {
                using var response = await HttpClient.GetAsync(url, cancellationToken);
                // The single DTO is read directly, without the ODataValue envelope used by the
                // list method.
                return await ProcessResponse<AutoBackupSettingsReadDto>(response, HttpMethod.Get, url);
            }
            catch (ServerRequestException)
            {
                throw;
            }
            catch (Exception exception)
            {
                throw new ServerRequestException(exception, HttpMethod.Get, url);
            }
        }

        /// <summary>
        /// Replaces the setting named in the path with the body. The reply body is not read, so
        /// success means only that the status was 2xx.
        /// </summary>
        async Task IBackupManagementServerClient.PutAutoBackupSettingsByIdentifierAsync(string identifier, AutoBackupSettingsUpdateDto body, CancellationToken cancellationToken)
        {
            var url = UrlFormatter.Begin("/api/BackupManagement/AutoBackupSettings/{identifier}")
                .ReplaceUrlParameter("{identifier}", identifier).Result;
            try
            {
                using var response = await HttpClient.PutAsJsonAsync(url, body,
                    JsonExtensions.GetDefaultJsonSerializeOptions(), cancellationToken);
                await ProcessResponse(response, HttpMethod.Put, url);
            }
            catch (ServerRequestException)
            {
                throw;
            }
            catch (Exception exception)
            {
                throw new ServerRequestException(exception, HttpMethod.Put, url);
            }
        }

        /// <summary>
        /// DateTimeOffset is a value type, so a 204 No Content reply returns
        /// default(DateTimeOffset), which equals DateTimeOffset.MinValue, not null. A caller that
        /// needs to detect "no value" has to compare against MinValue.
        /// </summary>
        async Task<DateTimeOffset> IBackupManagementServerClient.GetAutoBackupSettingsNextExecutionTimeByIdentifierAsync(string identifier, CancellationToken cancellationToken)
        {
            var url = UrlFormatter.Begin("/api/BackupManagement/AutoBackupSettings/{identifier}/NextExecutionTime")
                .ReplaceUrlParameter("{identifier}", identifier).Result;
            try
            {
                using var response = await HttpClient.GetAsync(url, cancellationToken);
                // For any other 2xx reply the body must be a JSON string that the serializer can
                // parse as a DateTimeOffset.
                return await ProcessResponse<DateTimeOffset>(response, HttpMethod.Get, url);
            }
            catch (ServerRequestException)
            {
                throw;
            }
            catch (Exception exception)
            {
                throw new ServerRequestException(exception, HttpMethod.Get, url);
            }
        }

        /// <summary>
        /// Uploads a backup file as multipart/form-data to /api/BackupManagement/BackupFile/{name}.
        /// The stream becomes the only form part, and fileName both labels that part and seeds the
        /// boundary string.
        /// </summary>
        async Task<BackupUploadResponseDto> IBackupManagementServerClient.PostBackupFileByNameAsync(string name, Stream stream, string fileName, CancellationToken cancellationToken)
        {
            var url = UrlFormatter.Begin("/api/BackupManagement/BackupFile/{name}").ReplaceUrlParameter("{name}", name)
                .Result;
            try
            {
                // The hash serves only to derive a boundary. MD5 produces 16 bytes, exactly the
                // length the Guid(byte[]) constructor requires.
                byte[] hash;
                using (var md5 = MD5.Create())
                {
                    // DateTime.Now is turned into text using the current culture's format before
                    // hashing. Two calls with the same file name at different times therefore get
                    // different boundaries.
                    hash = md5.ComputeHash(Encoding.UTF8.GetBytes(fileName + DateTime.Now));
                }

                // Guid.ToString() yields 36 characters, so the boundary is 4 + 36 + 4 = 44
                // characters, inside the 70-character limit that MultipartFormDataContent enforces
                // for boundaries.
                var multipartContent = new MultipartFormDataContent("--SL" + new Guid(hash) + "SL--");
                // The caller's stream is wrapped as the part named file. The ! operator only
                // silences a nullable warning and adds no runtime check, so a null fileName is
                // passed on as is.
                multipartContent.Add(new StreamContent(stream), "file", fileName!);
                // Plain PostAsync is used because the body is the multipart content, not JSON.
                using var response = await HttpClient.PostAsync(url, multipartContent, cancellationToken);
                // The upload's outcome is read from the reply as a BackupUploadResponseDto.
                return await ProcessResponse<BackupUploadResponseDto>(response, HttpMethod.Post, url);
            }
            catch (ServerRequestException)
            {
                throw;
            }
            catch (Exception exception)
            {
                throw new ServerRequestException(exception, HttpMethod.Post, url);
            }
        }

        /// <summary>
        /// Lists backups. Like the auto-backup list, the array is taken from the Value property of
        /// the reply object.
        /// </summary>
        async Task<BackupReadDto[]> IBackupManagementServerClient.GetBackupsAsync(CancellationToken cancellationToken)
        {
            try
            {
                using var response = await HttpClient.GetAsync("/api/BackupManagement/Backups", cancellationToken);
                var odataResponse =
                    await ProcessResponse<ODataValue<BackupReadDto[]>>(response, HttpMethod.Get,
                        "/api/BackupManagement/Backups");
                return odataResponse.Value;
            }
            catch (ServerRequestException)
            {
                throw;
            }
            catch (Exception exception)
            {
                throw new ServerRequestException(exception, HttpMethod.Get, "/api/BackupManagement/Backups");
            }
        }

        /// <summary>
        /// Sends a BackupCreateDto as JSON to the Backups collection. No result is read, so the
        /// caller learns only whether the status was a success.
        /// </summary>
        async Task IBackupManagementServerClient.PostBackupsAsync(BackupCreateDto body, CancellationToken cancellationToken)
        {
            try
            {
                using var response =
                    await HttpClient.PostAsJsonAsync("/api/BackupManagement/Backups", body,
                        JsonExtensions.GetDefaultJsonSerializeOptions(), cancellationToken);
                await ProcessResponse(response, HttpMethod.Post, "/api/BackupManagement/Backups");
            }
            catch (ServerRequestException)
            {
                throw;
            }
            catch (Exception exception)
            {
                throw new ServerRequestException(exception, HttpMethod.Post, "/api/BackupManagement/Backups");
            }
        }

        /// <summary>
        /// Shares the /Backups/{...} route shape with the delete and put methods but names its
        /// placeholder configId. ReplaceUrlParameter matches the placeholder text, so the name
        /// passed here must equal the one in the template string on the same statement.
        /// </summary>
        async Task<BackupReadDto> IBackupManagementServerClient.GetBackupsByConfigIdAsync(string configId, CancellationToken cancellationToken)
        {
            var url = UrlFormatter.Begin("/api/BackupManagement/Backups/{configId}").ReplaceUrlParameter("{configId}", configId)
                .Result;
            try
            {
                using var response = await HttpClient.GetAsync(url, cancellationToken);
                return await ProcessResponse<BackupReadDto>(response, HttpMethod.Get, url);
            }
            catch (ServerRequestException)
            {
                throw;
            }
            catch (Exception exception)
            {
                throw new ServerRequestException(exception, HttpMethod.Get, url);
            }
        }

        /// <summary>
        /// Issues DELETE to /api/BackupManagement/Backups/{identifier} with no body. Only the
        /// status is checked.
        /// </summary>
        async Task IBackupManagementServerClient.DeleteBackupsByIdentifierAsync(string identifier, CancellationToken cancellationToken)
        {
            var url = UrlFormatter.Begin("/api/BackupManagement/Backups/{identifier}").ReplaceUrlParameter("{identifier}", identifier)
                .Result;
            try
            {
                using var response = await HttpClient.DeleteAsync(url, cancellationToken);
                await ProcessResponse(response, HttpMethod.Delete, url);
            }
            catch (ServerRequestException)
            {
                throw;
            }
            catch (Exception exception)
            {
                throw new ServerRequestException(exception, HttpMethod.Delete, url);
            }
        }

        /// <summary>
        /// Writes a backup with BackupWriteDto, a different body type from the BackupCreateDto
        /// taken by PostBackupsAsync.
        /// </summary>
        async Task IBackupManagementServerClient.PutBackupsByIdentifierAsync(string identifier, BackupWriteDto body, CancellationToken cancellationToken)
        {
            var url = UrlFormatter.Begin("/api/BackupManagement/Backups/{identifier}")
                .ReplaceUrlParameter("{identifier}", identifier).Result;
            try
            {
                using var response = await HttpClient.PutAsJsonAsync(url, body,
                    JsonExtensions.GetDefaultJsonSerializeOptions(), cancellationToken);
                await ProcessResponse(response, HttpMethod.Put, url);
            }
            catch (ServerRequestException)
            {
                throw;
            }
            catch (Exception exception)
            {
                throw new ServerRequestException(exception, HttpMethod.Put, url);
            }
        }

        /// <summary>
        /// Download path. Unlike the JSON readers, it delegates to GetFileStreamResultAsync, which
        /// streams the body and hands the open response to the returned FileStreamResult instead of
        /// disposing it.
        /// </summary>
        async Task<FileStreamResult> IBackupManagementServerClient.GetBackupsFileByIdentifierAsync(string identifier, CancellationToken cancellationToken)
        {
            var url = UrlFormatter.Begin("/api/BackupManagement/Backups/{identifier}/File")
                .ReplaceUrlParameter("{identifier}", identifier).Result;
            // No try block is needed here. GetFileStreamResultAsync already wraps its own failures
            // in ServerRequestException with this url.
            return await GetFileStreamResultAsync(url, cancellationToken);
        }

        /// <summary>
        /// Posts a RestoreConfigurationDto to the Databases route. Only the status is checked and
        /// no result is returned.
        /// </summary>
        async Task IBackupManagementServerClient.PostDatabasesAsync(RestoreConfigurationDto body, CancellationToken cancellationToken)
        {
            try
            {
                using var response =
                    await HttpClient.PostAsJsonAsync("/api/BackupManagement/Databases", body,
                        JsonExtensions.GetDefaultJsonSerializeOptions(), cancellationToken);
                await ProcessResponse(response, HttpMethod.Post, "/api/BackupManagement/Databases");
            }
            catch (ServerRequestException)
            {
                throw;
            }
            catch (Exception exception)
            {
                throw new ServerRequestException(exception, HttpMethod.Post, "/api/BackupManagement/Databases");
            }
        }

        /// <summary>
        /// databaseName fills the Tenants/{databaseName} slot. The reply is a single
        /// TenantBackupInformationsDto, not an array.
        /// </summary>
        async Task<TenantBackupInformationsDto> IBackupManagementServerClient.GetTenantsByDatabaseNameAsync(string databaseName, CancellationToken cancellationToken)
        {
            var url = UrlFormatter.Begin("/api/BackupManagement/Tenants/{databaseName}")
                .ReplaceUrlParameter("{databaseName}", databaseName).Result;
            try
            {
                using var response = await HttpClient.GetAsync(url, cancellationToken);
                return await ProcessResponse<TenantBackupInformationsDto>(response, HttpMethod.Get, url);
            }
            catch (ServerRequestException)
            {
                throw;
            }
            catch (Exception exception)
            {
                throw new ServerRequestException(exception, HttpMethod.Get, url);
            }
        }

        #endregion

        #region IClientLoggingServerClient

        /// <summary>
        /// Returns the client logging configurations, unwrapped from the ODataValue envelope.
        /// </summary>
        async Task<ClientLoggingConfigurationDto[]> IClientLoggingServerClient.GetConfigurationAsync(CancellationToken cancellationToken)
        {
            try
            {
                using var response =
                    await HttpClient.GetAsync("/api/ClientLogging/Configuration", cancellationToken);
                var odataResponse = await ProcessResponse<ODataValue<ClientLoggingConfigurationDto[]>>(response,
                    HttpMethod.Get, "/api/ClientLogging/Configuration");
                return odataResponse.Value;
            }
            catch (ServerRequestException)
            {
                throw;
            }
            catch (Exception exception)
            {
                throw new ServerRequestException(exception, HttpMethod.Get, "/api/ClientLogging/Configuration");
            }
        }

        /// <summary>
        /// Writes a configuration with PUT on the collection route rather than an id-specific one.
        /// The reply body is ignored.
        /// </summary>
        async Task IClientLoggingServerClient.PutConfigurationAsync(ClientLoggingConfigurationDto body, CancellationToken cancellationToken)
        {
            try
            {
                using var response =
                    await HttpClient.PutAsJsonAsync("/api/ClientLogging/Configuration", body,
                        JsonExtensions.GetDefaultJsonSerializeOptions(), cancellationToken);
                await ProcessResponse(response, HttpMethod.Put, "/api/ClientLogging/Configuration");
            }
            catch (ServerRequestException)
            {
                throw;
            }
            catch (Exception exception)
            {
                throw new ServerRequestException(exception, HttpMethod.Put, "/api/ClientLogging/Configuration");
            }
        }

        /// <summary>
        /// Puts the id in the path. GetConfigurationByIdAsync below uses the identical route with
        /// GET.
        /// </summary>
        async Task IClientLoggingServerClient.DeleteConfigurationByIdAsync(string id, CancellationToken cancellationToken)
        {
            var url = UrlFormatter.Begin("/api/ClientLogging/Configuration/{id}").ReplaceUrlParameter("{id}", id).Result;
            try
            {
                using var response = await HttpClient.DeleteAsync(url, cancellationToken);
                await ProcessResponse(response, HttpMethod.Delete, url);
            }
            catch (ServerRequestException)
            {
                throw;
            }
            catch (Exception exception)
            {
                throw new ServerRequestException(exception, HttpMethod.Delete, url);
            }
        }

        /// <summary>
        /// Returns ClientLoggingConfigurationDto directly, without the envelope used by the list
        /// method above.
        /// </summary>
        async Task<ClientLoggingConfigurationDto> IClientLoggingServerClient.GetConfigurationByIdAsync(string id, CancellationToken cancellationToken)
        {
            var url = UrlFormatter.Begin("/api/ClientLogging/Configuration/{id}").ReplaceUrlParameter("{id}", id).Result;
            try
            {
                using var response = await HttpClient.GetAsync(url, cancellationToken);
                return await ProcessResponse<ClientLoggingConfigurationDto>(response, HttpMethod.Get, url);
            }
            catch (ServerRequestException)
            {
                throw;
            }
            catch (Exception exception)
            {
                throw new ServerRequestException(exception, HttpMethod.Get, url);
            }
        }

        /// <summary>
        /// The log levels arrive as a bare JSON array of strings, not wrapped in Value.
        /// </summary>
        async Task<string[]> IClientLoggingServerClient.GetConfigurationLogLevelsAsync(CancellationToken cancellationToken)
        {
            try
            {
                using var response =
                    await HttpClient.GetAsync("/api/ClientLogging/Configuration/LogLevels", cancellationToken);
                return await ProcessResponse<string[]>(response, HttpMethod.Get,
                    "/api/ClientLogging/Configuration/LogLevels");
            }
            catch (ServerRequestException)
            {
                throw;
            }
            catch (Exception exception)
            {
                throw new ServerRequestException(exception, HttpMethod.Get,
                    "/api/ClientLogging/Configuration/LogLevels");
            }
        }

        /// <summary>
        /// DELETE on the Standard route, with neither body nor id.
        /// </summary>
        async Task IClientLoggingServerClient.DeleteConfigurationStandardAsync(CancellationToken cancellationToken)
        {
            try
            {
                using var response =
                    await HttpClient.DeleteAsync("/api/ClientLogging/Configuration/Standard", cancellationToken);
                await ProcessResponse(response, HttpMethod.Delete, "/api/ClientLogging/Configuration/Standard");
            }
            catch (ServerRequestException)
            {
                throw;
            }
            catch (Exception exception)
            {
                throw new ServerRequestException(exception, HttpMethod.Delete, "/api/ClientLogging/Configuration/Standard");
            }
        }

        /// <summary>
        /// Reads the standard configuration as StandardLoggingConfigurationDto, a different type
        /// from the per-client configurations.
        /// </summary>
        async Task<StandardLoggingConfigurationDto> IClientLoggingServerClient.GetConfigurationStandardAsync(CancellationToken cancellationToken)
        {
            try
            {
                using var response =
                    await HttpClient.GetAsync("/api/ClientLogging/Configuration/Standard", cancellationToken);
                return await ProcessResponse<StandardLoggingConfigurationDto>(response, HttpMethod.Get,
                    "/api/ClientLogging/Configuration/Standard");
            }
            catch (ServerRequestException)
            {
                throw;
            }
            catch (Exception exception)
            {
                throw new ServerRequestException(exception, HttpMethod.Get, "/api/ClientLogging/Configuration/Standard");
            }
        }

        /// <summary>
        /// GET, PUT and DELETE on Configuration/Standard form the read, replace and delete
        /// operations for the standard configuration.
        /// </summary>
        async Task IClientLoggingServerClient.PutConfigurationStandardAsync(StandardLoggingConfigurationDto body, CancellationToken cancellationToken)
        {
            try
            {
                using var response =
                    await HttpClient.PutAsJsonAsync("/api/ClientLogging/Configuration/Standard", body,
                        JsonExtensions.GetDefaultJsonSerializeOptions(), cancellationToken);
                await ProcessResponse(response, HttpMethod.Put, "/api/ClientLogging/Configuration/Standard");
            }
            catch (ServerRequestException)
            {
                throw;
            }
            catch (Exception exception)
            {
                throw new ServerRequestException(exception, HttpMethod.Put, "/api/ClientLogging/Configuration/Standard");
            }
        }

        /// <summary>
        /// The template route returns ClientLoggingConfigurationDto, the same type as a stored
        /// configuration.
        /// </summary>
        async Task<ClientLoggingConfigurationDto> IClientLoggingServerClient.GetConfigurationTemplateAsync(CancellationToken cancellationToken)
        {
            try
            {
                using var response =
                    await HttpClient.GetAsync("/api/ClientLogging/Configuration/Template", cancellationToken);
                return await ProcessResponse<ClientLoggingConfigurationDto>(response, HttpMethod.Get,
                    "/api/ClientLogging/Configuration/Template");
            }
            catch (ServerRequestException)
            {
                throw;
            }
            catch (Exception exception)
            {
                throw new ServerRequestException(exception, HttpMethod.Get, "/api/ClientLogging/Configuration/Template");
            }
        }

        /// <summary>
        /// Known clients are returned inside an ODataValue envelope and unwrapped here.
        /// </summary>
        async Task<KnownClientDto[]> IClientLoggingServerClient.GetKnownClientsAsync(CancellationToken cancellationToken)
        {
            try
            {
                using var response =
                    await HttpClient.GetAsync("/api/ClientLogging/KnownClients", cancellationToken);
                var odataResponse =
                    await ProcessResponse<ODataValue<KnownClientDto[]>>(response, HttpMethod.Get,
                        "/api/ClientLogging/KnownClients");
                return odataResponse.Value;
            }
            catch (ServerRequestException)
            {
                throw;
            }
            catch (Exception exception)
            {
                throw new ServerRequestException(exception, HttpMethod.Get, "/api/ClientLogging/KnownClients");
            }
        }

        /// <summary>
        /// Uploads a log file for one host and application, both given as route segments.
        /// applicationKey is an ApplicationKeyDto that ReplaceUrlParameter turns into path text,
        /// and the file goes out as multipart content built the same way as the backup upload.
        /// </summary>
        async Task<LogFileCreatedDto> IClientLoggingServerClient.PostLogFilesByHostNameAndApplicationKeyAsync(string hostName, ApplicationKeyDto applicationKey, Stream stream, string fileName, CancellationToken cancellationToken)
        {
            // Both replacements run on the same formatter chain. Each call names its own
            // placeholder, so swapping their order gives the same route.
            var url = UrlFormatter.Begin("/api/ClientLogging/LogFiles/{hostName}/{applicationKey}")
                .ReplaceUrlParameter("{hostName}", hostName).ReplaceUrlParameter("{applicationKey}", applicationKey)
                .Result;
            try
            {
                byte[] hash;
                using (var md5 = MD5.Create())
                {
                    hash = md5.ComputeHash(Encoding.UTF8.GetBytes(fileName + DateTime.Now));
                }

                var multipartContent = new MultipartFormDataContent("--SL" + new Guid(hash) + "SL--");
                multipartContent.Add(new StreamContent(stream), "file", fileName!);
                using var response = await HttpClient.PostAsync(url, multipartContent, cancellationToken);
                return await ProcessResponse<LogFileCreatedDto>(response, HttpMethod.Post, url);
            }
            catch (ServerRequestException)
            {
                throw;
            }
            catch (Exception exception)
            {
                throw new ServerRequestException(exception, HttpMethod.Post, url);
            }
        }

        /// <summary>
        /// loggerId is typed ApplicationKeyDto although its slot is named loggerId. It is formatted
        /// into the path like the application keys of the other routes.
        /// </summary>
        async Task<ClientLoggingLoggerReadDto> IClientLoggingServerClient.GetLoggerByHostNameAndLoggerIdAsync(string hostName, ApplicationKeyDto loggerId, CancellationToken cancellationToken)
        {
            var url = UrlFormatter.Begin("/api/ClientLogging/Logger/{hostName}/{loggerId}")
                .ReplaceUrlParameter("{hostName}", hostName).ReplaceUrlParameter("{loggerId}", loggerId).Result;
            try
            {
                using var response = await HttpClient.GetAsync(url, cancellationToken);
                return await ProcessResponse<ClientLoggingLoggerReadDto>(response, HttpMethod.Get, url);
            }
            catch (ServerRequestException)
            {
                throw;
            }
            catch (Exception exception)
            {
                throw new ServerRequestException(exception, HttpMethod.Get, url);
            }
        }

        #endregion

        #region ICloudServicesServerClient

        /// <summary>
        /// Completes a login by posting the confirm DTO. It returns the same LoginResultDto type as
        /// PostLoginAsync.
        /// </summary>
        async Task<LoginResultDto> ICloudServicesServerClient.PostConfirmLoginAsync(CloudServiceConfirmLoginDto body, CancellationToken cancellationToken)
        {
            try
            {
                using var response =
                    await HttpClient.PostAsJsonAsync("/api/CloudServices/ConfirmLogin", body,
                        JsonExtensions.GetDefaultJsonSerializeOptions(), cancellationToken);
                return await ProcessResponse<LoginResultDto>(response, HttpMethod.Post,
                    "/api/CloudServices/ConfirmLogin");
            }
            catch (ServerRequestException)
            {
                throw;
            }
            catch (Exception exception)
            {
                throw new ServerRequestException(exception, HttpMethod.Post, "/api/CloudServices/ConfirmLogin");
            }
        }

        /// <summary>
        /// Reads the feature set as one result DTO, not as a list.
        /// </summary>
        async Task<GetFeaturesResultDto> ICloudServicesServerClient.GetFeaturesAsync(CancellationToken cancellationToken)
        {
            try
            {
                using var response = await HttpClient.GetAsync("/api/CloudServices/Features", cancellationToken);
                return await ProcessResponse<GetFeaturesResultDto>(response, HttpMethod.Get,
                    "/api/CloudServices/Features");
            }
            catch (ServerRequestException)
            {
                throw;
            }
            catch (Exception exception)
            {
                throw new ServerRequestException(exception, HttpMethod.Get, "/api/CloudServices/Features");
            }
        }

        /// <summary>
        /// Returns the SuccessResultDto read from the body. Only a non-2xx status raises an
        /// exception, so any outcome the server reports inside a 2xx body reaches the caller as
        /// data.
        /// </summary>
        async Task<SuccessResultDto> ICloudServicesServerClient.PostForgotPasswordAsync(CloudServiceForgotPasswordDto body, CancellationToken cancellationToken)
        {
            try
            {
                using var response =
                    await HttpClient.PostAsJsonAsync("/api/CloudServices/ForgotPassword", body,
                        JsonExtensions.GetDefaultJsonSerializeOptions(), cancellationToken);
                return await ProcessResponse<SuccessResultDto>(response, HttpMethod.Post,
                    "/api/CloudServices/ForgotPassword");
            }
            catch (ServerRequestException)
            {
                throw;
            }
            catch (Exception exception)
            {
                throw new ServerRequestException(exception, HttpMethod.Post, "/api/CloudServices/ForgotPassword");
            }
        }

        /// <summary>
        /// The credentials DTO travels in the JSON body, not in the URL.
        /// </summary>
        async Task<LoginResultDto> ICloudServicesServerClient.PostLoginAsync(CloudServiceCredentialsDto body, CancellationToken cancellationToken)
        {
            try
            {
                using var response =
                    await HttpClient.PostAsJsonAsync("/api/CloudServices/Login", body,
                        JsonExtensions.GetDefaultJsonSerializeOptions(), cancellationToken);
                return await ProcessResponse<LoginResultDto>(response, HttpMethod.Post, "/api/CloudServices/Login");
            }
            catch (ServerRequestException)
            {
                throw;
            }
            catch (Exception exception)
            {
                throw new ServerRequestException(exception, HttpMethod.Post, "/api/CloudServices/Login");
            }
        }

        /// <summary>
        /// Parameterless GET returning the online platform DTO.
        /// </summary>
        async Task<CloudServiceOnlinePlatformResultDto> ICloudServicesServerClient.GetOnlinePlatformAsync(CancellationToken cancellationToken)
        {
            try
            {
                using var response =
                    await HttpClient.GetAsync("/api/CloudServices/OnlinePlatform", cancellationToken);
                return await ProcessResponse<CloudServiceOnlinePlatformResultDto>(response, HttpMethod.Get,
                    "/api/CloudServices/OnlinePlatform");
            }
            catch (ServerRequestException)
            {
                throw;
            }
            catch (Exception exception)
            {
                throw new ServerRequestException(exception, HttpMethod.Get, "/api/CloudServices/OnlinePlatform");
            }
        }

        /// <summary>
        /// The cloud tenant list is unwrapped from ODataValue. ITenantServerClient.GetTenantsAsync
        /// reads /api/Tenants as a bare array instead.
        /// </summary>
        async Task<CloudServiceTenantDto[]> ICloudServicesServerClient.GetTenantsAsync(CancellationToken cancellationToken)
        {
            try
            {
                using var response = await HttpClient.GetAsync("/api/CloudServices/Tenants", cancellationToken);
                var odataResponse =
                    await ProcessResponse<ODataValue<CloudServiceTenantDto[]>>(response, HttpMethod.Get,
                        "/api/CloudServices/Tenants");
                return odataResponse.Value;
            }
            catch (ServerRequestException)
            {
                throw;
            }
            catch (Exception exception)
            {
                throw new ServerRequestException(exception, HttpMethod.Get, "/api/CloudServices/Tenants");
            }
        }

        /// <summary>
        /// Reads one cloud tenant by the database name placed in the path.
        /// </summary>
        async Task<CloudServiceTenantDto> ICloudServicesServerClient.GetTenantsByTenantDatabaseNameAsync(string tenantDatabaseName, CancellationToken cancellationToken)
        {
            var url = UrlFormatter.Begin("/api/CloudServices/Tenants/{tenantDatabaseName}").ReplaceUrlParameter("{tenantDatabaseName}", tenantDatabaseName)
                .Result;
            try
            {
                using var response = await HttpClient.GetAsync(url, cancellationToken);
                return await ProcessResponse<CloudServiceTenantDto>(response, HttpMethod.Get, url);
            }
            catch (ServerRequestException)
            {
                throw;
            }
            catch (Exception exception)
            {
                throw new ServerRequestException(exception, HttpMethod.Get, url);
            }
        }

        /// <summary>
        /// Posts an access key DTO at tenant level.
        /// PostTenantsUserAccessKeyByTenantDatabaseNameAsync sends the same body type to the
        /// User/AccessKey route below.
        /// </summary>
        async Task<SuccessResultDto> ICloudServicesServerClient.PostTenantsAccessKeyByTenantDatabaseNameAsync(string tenantDatabaseName, CreateAndSaveAccessKeyDto body, CancellationToken cancellationToken)
        {
            var url = UrlFormatter.Begin("/api/CloudServices/Tenants/{tenantDatabaseName}/AccessKey")
                .ReplaceUrlParameter("{tenantDatabaseName}", tenantDatabaseName).Result;
            try
            {
                using var response = await HttpClient.PostAsJsonAsync(url, body,
                    JsonExtensions.GetDefaultJsonSerializeOptions(), cancellationToken);
                return await ProcessResponse<SuccessResultDto>(response, HttpMethod.Post, url);
            }
            catch (ServerRequestException)
            {
                throw;
            }
            catch (Exception exception)
            {
                throw new ServerRequestException(exception, HttpMethod.Post, url);
            }
        }

        /// <summary>
        /// Posts company data for the tenant given in the path and reads a SuccessResultDto.
        /// </summary>
        async Task<SuccessResultDto> ICloudServicesServerClient.PostTenantsCompanyByTenantDatabaseNameAsync(string tenantDatabaseName, CloudServiceCreateCompanyDto body, CancellationToken cancellationToken)
        {
            var url = UrlFormatter.Begin("/api/CloudServices/Tenants/{tenantDatabaseName}/Company")
                .ReplaceUrlParameter("{tenantDatabaseName}", tenantDatabaseName).Result;
            try
            {
                using var response = await HttpClient.PostAsJsonAsync(url, body,
                    JsonExtensions.GetDefaultJsonSerializeOptions(), cancellationToken);
                return await ProcessResponse<SuccessResultDto>(response, HttpMethod.Post, url);
            }
            catch (ServerRequestException)
            {
                throw;
            }
            catch (Exception exception)
            {
                throw new ServerRequestException(exception, HttpMethod.Post, url);
            }
        }

        /// <summary>
        /// GET and POST share the Employees route. This one reads the employees as a single result
        /// DTO.
        /// </summary>
        async Task<GetCloudServiceEmployeesResultDto> ICloudServicesServerClient.GetTenantsEmployeesByTenantDatabaseNameAsync(string tenantDatabaseName, CancellationToken cancellationToken)
        {
            var url = UrlFormatter.Begin("/api/CloudServices/Tenants/{tenantDatabaseName}/Employees")
                .ReplaceUrlParameter("{tenantDatabaseName}", tenantDatabaseName).Result;
            try
            {
                using var response = await HttpClient.GetAsync(url, cancellationToken);
                return await ProcessResponse<GetCloudServiceEmployeesResultDto>(response, HttpMethod.Get, url);
            }
            catch (ServerRequestException)
            {
                throw;
            }
            catch (Exception exception)
            {
                throw new ServerRequestException(exception, HttpMethod.Get, url);
            }
        }

        /// <summary>
        /// Creates an employee from the DTO and returns CreateEmployeeResultDto from the reply.
        /// </summary>
        async Task<CreateEmployeeResultDto> ICloudServicesServerClient.PostTenantsEmployeesByTenantDatabaseNameAsync(string tenantDatabaseName, CreateCloudServiceEmployeeDto body, CancellationToken cancellationToken)
        {
            var url = UrlFormatter.Begin("/api/CloudServices/Tenants/{tenantDatabaseName}/Employees")
                .ReplaceUrlParameter("{tenantDatabaseName}", tenantDatabaseName).Result;
            try
            {
                using var response = await HttpClient.PostAsJsonAsync(url, body,
                    JsonExtensions.GetDefaultJsonSerializeOptions(), cancellationToken);
                return await ProcessResponse<CreateEmployeeResultDto>(response, HttpMethod.Post, url);
            }
            catch (ServerRequestException)
            {
                throw;
            }
            catch (Exception exception)
            {
                throw new ServerRequestException(exception, HttpMethod.Post, url);
            }
        }

        /// <summary>
        /// The parameters arrive as employeeId, then tenantDatabaseName, while the route lists the
        /// tenant first. Each ReplaceUrlParameter call targets its placeholder by name, so the
        /// order of the calls does not change the result.
        /// </summary>
        async Task<SuccessResultDto> ICloudServicesServerClient.PostTenantsEmployeesSalaryFilesByTenantDatabaseNameAndEmployeeIdAsync(string employeeId, string tenantDatabaseName, CloudServiceSalaryFileInfoDto body, CancellationToken cancellationToken)
        {
            // With tenant T1 and employee 5 the route ends in
            // /Tenants/T1/Employees/5/Salary/Files.
            var url = UrlFormatter.Begin("/api/CloudServices/Tenants/{tenantDatabaseName}/Employees/{employeeId}/Salary/Files")
                .ReplaceUrlParameter("{employeeId}", employeeId).ReplaceUrlParameter("{tenantDatabaseName}", tenantDatabaseName).Result;
            try
            {
                using var response = await HttpClient.PostAsJsonAsync(url, body,
                    JsonExtensions.GetDefaultJsonSerializeOptions(), cancellationToken);
                return await ProcessResponse<SuccessResultDto>(response, HttpMethod.Post, url);
            }
            catch (ServerRequestException)
            {
                throw;
            }
            catch (Exception exception)
            {
                throw new ServerRequestException(exception, HttpMethod.Post, url);
            }
        }

        /// <summary>
        /// The feature is a DTO formatted into the path and the request carries no body. Enabling
        /// is expressed only by the POST to .../Features/{feature}/Enabled.
        /// </summary>
        async Task<SuccessResultDto> ICloudServicesServerClient.PostTenantsFeaturesEnabledByTenantDatabaseNameAndFeatureAsync(string tenantDatabaseName, CloudServicesFeatureDto feature, CancellationToken cancellationToken)
        {
            var url = UrlFormatter.Begin("/api/CloudServices/Tenants/{tenantDatabaseName}/Features/{feature}/Enabled")
                .ReplaceUrlParameter("{tenantDatabaseName}", tenantDatabaseName)
                .ReplaceUrlParameter("{feature}", feature).Result;
            try
            {
                // Passing null as content sends the POST without an entity body.
                using var response = await HttpClient.PostAsync(url, null, cancellationToken);
                return await ProcessResponse<SuccessResultDto>(response, HttpMethod.Post, url);
            }
            catch (ServerRequestException)
            {
                throw;
            }
            catch (Exception exception)
            {
                throw new ServerRequestException(exception, HttpMethod.Post, url);
            }
        }

        /// <summary>
        /// Reads the tenant's login information as its own result type.
        /// </summary>
        async Task<CloudServiceTenantLoginInformationResultDto> ICloudServicesServerClient.GetTenantsLoginInformationsByTenantDatabaseNameAsync(string tenantDatabaseName, CancellationToken cancellationToken)
        {
            var url = UrlFormatter.Begin("/api/CloudServices/Tenants/{tenantDatabaseName}/LoginInformations")
                .ReplaceUrlParameter("{tenantDatabaseName}", tenantDatabaseName).Result;
            try
            {
                using var response = await HttpClient.GetAsync(url, cancellationToken);
                return await ProcessResponse<CloudServiceTenantLoginInformationResultDto>(response, HttpMethod.Get,
                    url);
            }
            catch (ServerRequestException)
            {
                throw;
            }
            catch (Exception exception)
            {
                throw new ServerRequestException(exception, HttpMethod.Get, url);
            }
        }

        /// <summary>
        /// Logout is a POST without a body, and the tenant in the path is its only input.
        /// </summary>
        async Task<SuccessResultDto> ICloudServicesServerClient.PostTenantsLogoutByTenantDatabaseNameAsync(string tenantDatabaseName, CancellationToken cancellationToken)
        {
            var url = UrlFormatter.Begin("/api/CloudServices/Tenants/{tenantDatabaseName}/Logout")
                .ReplaceUrlParameter("{tenantDatabaseName}", tenantDatabaseName).Result;
            try
            {
                // The reply still carries a SuccessResultDto, which is read below.
                using var response = await HttpClient.PostAsync(url, null, cancellationToken);
                return await ProcessResponse<SuccessResultDto>(response, HttpMethod.Post, url);
            }
            catch (ServerRequestException)
            {
                throw;
            }
            catch (Exception exception)
            {
                throw new ServerRequestException(exception, HttpMethod.Post, url);
            }
        }

        /// <summary>
        /// Reads the registration state as CloudServiceIsTenantRegisteredResultDto.
        /// </summary>
        async Task<CloudServiceIsTenantRegisteredResultDto> ICloudServicesServerClient.GetTenantsRegistrationInformationsByTenantDatabaseNameAsync(string tenantDatabaseName, CancellationToken cancellationToken)
        {
            var url = UrlFormatter.Begin("/api/CloudServices/Tenants/{tenantDatabaseName}/RegistrationInformations")
                .ReplaceUrlParameter("{tenantDatabaseName}", tenantDatabaseName).Result;
            try
            {
                using var response = await HttpClient.GetAsync(url, cancellationToken);
                return await ProcessResponse<CloudServiceIsTenantRegisteredResultDto>(response, HttpMethod.Get, url);
            }
            catch (ServerRequestException)
            {
                throw;
            }
            catch (Exception exception)
            {
                throw new ServerRequestException(exception, HttpMethod.Get, url);
            }
        }

        /// <summary>
        /// User-level counterpart of the tenant access key post, with the same
        /// CreateAndSaveAccessKeyDto body.
        /// </summary>
        async Task<SuccessResultDto> ICloudServicesServerClient.PostTenantsUserAccessKeyByTenantDatabaseNameAsync(string tenantDatabaseName, CreateAndSaveAccessKeyDto body, CancellationToken cancellationToken)
        {
            var url = UrlFormatter.Begin("/api/CloudServices/Tenants/{tenantDatabaseName}/User/AccessKey")
                .ReplaceUrlParameter("{tenantDatabaseName}", tenantDatabaseName).Result;
            try
            {
                using var response = await HttpClient.PostAsJsonAsync(url, body,
                    JsonExtensions.GetDefaultJsonSerializeOptions(), cancellationToken);
                return await ProcessResponse<SuccessResultDto>(response, HttpMethod.Post, url);
            }
            catch (ServerRequestException)
            {
                throw;
            }
            catch (Exception exception)
            {
                throw new ServerRequestException(exception, HttpMethod.Post, url);
            }
        }

        /// <summary>
        /// Posts CloudServiceRegistrationDto, not the CloudServiceCreateCompanyDto used by the
        /// tenant-level Company route.
        /// </summary>
        async Task<SuccessResultDto> ICloudServicesServerClient.PostTenantsUserCompanyByTenantDatabaseNameAsync(string tenantDatabaseName, CloudServiceRegistrationDto body, CancellationToken cancellationToken)
        {
            var url = UrlFormatter.Begin("/api/CloudServices/Tenants/{tenantDatabaseName}/User/Company")
                .ReplaceUrlParameter("{tenantDatabaseName}", tenantDatabaseName).Result;
            try
            {
                using var response = await HttpClient.PostAsJsonAsync(url, body,
                    JsonExtensions.GetDefaultJsonSerializeOptions(), cancellationToken);
                return await ProcessResponse<SuccessResultDto>(response, HttpMethod.Post, url);
            }
            catch (ServerRequestException)
            {
                throw;
            }
            catch (Exception exception)
            {
                throw new ServerRequestException(exception, HttpMethod.Post, url);
            }
        }

        /// <summary>
        /// Sends the login-enabled DTO. The result comes back as a SuccessResultDto.
        /// </summary>
        async Task<SuccessResultDto> ICloudServicesServerClient.PostTenantsUserLoginEnabledByTenantDatabaseNameAsync(string tenantDatabaseName, CloudServiceFeatureUserLoginEnabledDto body, CancellationToken cancellationToken)
        {
            var url = UrlFormatter.Begin("/api/CloudServices/Tenants/{tenantDatabaseName}/User/LoginEnabled")
                .ReplaceUrlParameter("{tenantDatabaseName}", tenantDatabaseName).Result;
            try
            {
                using var response = await HttpClient.PostAsJsonAsync(url, body,
                    JsonExtensions.GetDefaultJsonSerializeOptions(), cancellationToken);
                return await ProcessResponse<SuccessResultDto>(response, HttpMethod.Post, url);
            }
            catch (ServerRequestException)
            {
                throw;
            }
            catch (Exception exception)
            {
                throw new ServerRequestException(exception, HttpMethod.Post, url);
            }
        }

        /// <summary>
        /// Reads user-level login information as CloudServiceUserTenantLoginInformationResultDto.
        /// </summary>
        async Task<CloudServiceUserTenantLoginInformationResultDto> ICloudServicesServerClient.GetTenantsUserLoginInformationsByTenantDatabaseNameAsync(string tenantDatabaseName, CancellationToken cancellationToken)
        {
            var url = UrlFormatter.Begin("/api/CloudServices/Tenants/{tenantDatabaseName}/User/LoginInformations")
                .ReplaceUrlParameter("{tenantDatabaseName}", tenantDatabaseName).Result;
            try
            {
                using var response = await HttpClient.GetAsync(url, cancellationToken);
                return await ProcessResponse<CloudServiceUserTenantLoginInformationResultDto>(response,
                    HttpMethod.Get, url);
            }
            catch (ServerRequestException)
            {
                throw;
            }
            catch (Exception exception)
            {
                throw new ServerRequestException(exception, HttpMethod.Get, url);
            }
        }

        /// <summary>
        /// User-level logout, posted without a body like the tenant logout.
        /// </summary>
        async Task<SuccessResultDto> ICloudServicesServerClient.PostTenantsUserLogoutByTenantDatabaseNameAsync(string tenantDatabaseName, CancellationToken cancellationToken)
        {
            var url = UrlFormatter.Begin("/api/CloudServices/Tenants/{tenantDatabaseName}/User/Logout")
                .ReplaceUrlParameter("{tenantDatabaseName}", tenantDatabaseName).Result;
            try
            {
                using var response = await HttpClient.PostAsync(url, null, cancellationToken);
                return await ProcessResponse<SuccessResultDto>(response, HttpMethod.Post, url);
            }
            catch (ServerRequestException)
            {
                throw;
            }
            catch (Exception exception)
            {
                throw new ServerRequestException(exception, HttpMethod.Post, url);
            }
        }

        /// <summary>
        /// POST without a body that returns a CloudServiceTotpResultDto read from the reply.
        /// </summary>
        async Task<CloudServiceTotpResultDto> ICloudServicesServerClient.PostTotpAsync(CancellationToken cancellationToken)
        {
            try
            {
                using var response = await HttpClient.PostAsync("/api/CloudServices/Totp", null, cancellationToken);
                return await ProcessResponse<CloudServiceTotpResultDto>(response, HttpMethod.Post,
                    "/api/CloudServices/Totp");
            }
            catch (ServerRequestException)
            {
                throw;
            }
            catch (Exception exception)
            {
                throw new ServerRequestException(exception, HttpMethod.Post, "/api/CloudServices/Totp");
            }
        }

        #endregion

        #region IDatanormServerClient

        /// <summary>
        /// Deletes the Datanorm import through a fixed route without parameters.
        /// </summary>
        async Task IDatanormServerClient.DeleteImportAsync(CancellationToken cancellationToken)
        {
            try
            {
                using var response = await HttpClient.DeleteAsync("/api/Datanorm/Import", cancellationToken);
                await ProcessResponse(response, HttpMethod.Delete, "/api/Datanorm/Import");
            }
            catch (ServerRequestException)
            {
                throw;
            }
            catch (Exception exception)
            {
                throw new ServerRequestException(exception, HttpMethod.Delete, "/api/Datanorm/Import");
            }
        }

        /// <summary>
        /// Uploads an import file as multipart content to a fixed route. Unlike the backup upload,
        /// no result is read, so success means a 2xx status.
        /// </summary>
        async Task IDatanormServerClient.PostImportAsync(Stream stream, string fileName, CancellationToken cancellationToken)
        {
            try
            {
                byte[] hash;
                using (var md5 = MD5.Create())
                {
                    hash = md5.ComputeHash(Encoding.UTF8.GetBytes(fileName + DateTime.Now));
                }

                var multipartContent = new MultipartFormDataContent("--SL" + new Guid(hash) + "SL--");
                multipartContent.Add(new StreamContent(stream), "file", fileName!);
                using var response =
                    await HttpClient.PostAsync("/api/Datanorm/Import", multipartContent, cancellationToken);
                await ProcessResponse(response, HttpMethod.Post, "/api/Datanorm/Import");
            }
            catch (ServerRequestException)
            {
                throw;
            }
            catch (Exception exception)
            {
                throw new ServerRequestException(exception, HttpMethod.Post, "/api/Datanorm/Import");
            }
        }

        #endregion

        #region IDataReductionServerClient

        /// <summary>
        /// Takes two path segments, the tenant database and the year database. With tenant A and
        /// year B the route is /api/DataReduction/A/Years/B.
        /// </summary>
        async Task IDataReductionServerClient.DeleteYearsByTenantDatabaseNameAndYearDatabaseNameAsync(string tenantDatabaseName, string yearDatabaseName, CancellationToken cancellationToken)
        {
            // Both placeholders sit in the same template and are filled by name.
            var url = UrlFormatter.Begin("/api/DataReduction/{tenantDatabaseName}/Years/{yearDatabaseName}")
                .ReplaceUrlParameter("{tenantDatabaseName}", tenantDatabaseName)
                .ReplaceUrlParameter("{yearDatabaseName}", yearDatabaseName).Result;
            try
            {
                using var response = await HttpClient.DeleteAsync(url, cancellationToken);
                await ProcessResponse(response, HttpMethod.Delete, url);
            }
            catch (ServerRequestException)
            {
                throw;
            }
            catch (Exception exception)
            {
                throw new ServerRequestException(exception, HttpMethod.Delete, url);
            }
        }

        #endregion

        #region IDataUpdateServerClient

        /// <summary>
        /// PUT without a body. The template tenant database name in the path is the only input.
        /// </summary>
        async Task IDataUpdateServerClient.PutUpdateTemplateTenantDatabaseByTemplateTenantDatabaseNameAsync(string templateTenantDatabaseName, CancellationToken cancellationToken)
        {
            var url = UrlFormatter.Begin("/api/DataUpdate/UpdateTemplateTenantDatabase/{templateTenantDatabaseName}")
                .ReplaceUrlParameter("{templateTenantDatabaseName}", templateTenantDatabaseName).Result;
            try
            {
                // PutAsync with null content sends no entity body.
                using var response = await HttpClient.PutAsync(url, null, cancellationToken);
                await ProcessResponse(response, HttpMethod.Put, url);
            }
            catch (ServerRequestException)
            {
                throw;
            }
            catch (Exception exception)
            {
                throw new ServerRequestException(exception, HttpMethod.Put, url);
            }
        }

        #endregion

        #region IDefaultTenantServerClient

        /// <summary>
        /// Implements IDefaultTenantServerClient, but the route lives under
        /// /api/UserManagement/Users, so a change to the user routes on the server also affects
        /// this interface.
        /// </summary>
        async Task<DefaultDatabasesReadDto> IDefaultTenantServerClient.GetUsersDefaultTenantsByUserIdentifierAndApplicationKeyAsync(string userIdentifier, ApplicationKeyDto applicationKey, CancellationToken cancellationToken)
        {
            var url = UrlFormatter.Begin("/api/UserManagement/Users/{userIdentifier}/DefaultTenants/{applicationKey}")
                .ReplaceUrlParameter("{userIdentifier}", userIdentifier)
                .ReplaceUrlParameter("{applicationKey}", applicationKey).Result;
            try
            {
                using var response = await HttpClient.GetAsync(url, cancellationToken);
                return await ProcessResponse<DefaultDatabasesReadDto>(response, HttpMethod.Get, url);
            }
            catch (ServerRequestException)
            {
                throw;
            }
            catch (Exception exception)
            {
                throw new ServerRequestException(exception, HttpMethod.Get, url);
            }
        }

        /// <summary>
        /// Writes default tenants with DefaultDatabasesWriteDto, while the read above returns
        /// DefaultDatabasesReadDto.
        /// </summary>
        async Task IDefaultTenantServerClient.PutUsersDefaultTenantsByUserIdentifierAndApplicationKeyAsync(string userIdentifier, ApplicationKeyDto applicationKey, DefaultDatabasesWriteDto body, CancellationToken cancellationToken)
        {
            var url = UrlFormatter.Begin("/api/UserManagement/Users/{userIdentifier}/DefaultTenants/{applicationKey}")
                .ReplaceUrlParameter("{userIdentifier}", userIdentifier)
                .ReplaceUrlParameter("{applicationKey}", applicationKey).Result;
            try
            {
                using var response = await HttpClient.PutAsJsonAsync(url, body,
                    JsonExtensions.GetDefaultJsonSerializeOptions(), cancellationToken);
                await ProcessResponse(response, HttpMethod.Put, url);
            }
            catch (ServerRequestException)
            {
                throw;
            }
            catch (Exception exception)
            {
                throw new ServerRequestException(exception, HttpMethod.Put, url);
            }
        }

        #endregion

        #region IDmsAdministrationServerClient

        /// <summary>
        /// The DMS administration routes live under /api/Archive/Dms. DELETE, GET and PUT share one
        /// route per tenant database.
        /// </summary>
        async Task IDmsAdministrationServerClient.DeleteDmsByTenantDatabaseNameAsync(string tenantDatabaseName, CancellationToken cancellationToken)
        {
            var url = UrlFormatter.Begin("/api/Archive/Dms/{tenantDatabaseName}")
                .ReplaceUrlParameter("{tenantDatabaseName}", tenantDatabaseName).Result;
            try
            {
                using var response = await HttpClient.DeleteAsync(url, cancellationToken);
                await ProcessResponse(response, HttpMethod.Delete, url);
            }
            catch (ServerRequestException)
            {
                throw;
            }
            catch (Exception exception)
            {
                throw new ServerRequestException(exception, HttpMethod.Delete, url);
            }
        }

        /// <summary>
        /// Reads the DMS state of the tenant as DmsTenantResponseDto.
        /// </summary>
        async Task<DmsTenantResponseDto> IDmsAdministrationServerClient.GetDmsByTenantDatabaseNameAsync(string tenantDatabaseName, CancellationToken cancellationToken)
        {
            var url = UrlFormatter.Begin("/api/Archive/Dms/{tenantDatabaseName}")
                .ReplaceUrlParameter("{tenantDatabaseName}", tenantDatabaseName).Result;
            try
            {
                using var response = await HttpClient.GetAsync(url, cancellationToken);
                return await ProcessResponse<DmsTenantResponseDto>(response, HttpMethod.Get, url);
            }
            catch (ServerRequestException)
            {
                throw;
            }
            catch (Exception exception)
            {
                throw new ServerRequestException(exception, HttpMethod.Get, url);
            }
        }

        /// <summary>
        /// PUT without a body. The tenant database name in the path is everything the server
        /// receives.
        /// </summary>
        async Task IDmsAdministrationServerClient.PutDmsByTenantDatabaseNameAsync(string tenantDatabaseName, CancellationToken cancellationToken)
        {
            var url = UrlFormatter.Begin("/api/Archive/Dms/{tenantDatabaseName}")
                .ReplaceUrlParameter("{tenantDatabaseName}", tenantDatabaseName).Result;
            try
            {
                using var response = await HttpClient.PutAsync(url, null, cancellationToken);
                await ProcessResponse(response, HttpMethod.Put, url);
            }
            catch (ServerRequestException)
            {
                throw;
            }
            catch (Exception exception)
            {
                throw new ServerRequestException(exception, HttpMethod.Put, url);
            }
        }

        #endregion

        #region IDocumentDefinitionServerClient

        /// <summary>
        /// Sends a whole batch of document definitions for one tenant in a single PUT.
        /// </summary>
        async Task IDocumentDefinitionServerClient.PutDocumentTypesByTenantDatabaseNameAsync(string tenantDatabaseName, CreateDocumentDefinitionBatchDto body, CancellationToken cancellationToken)
        {
            var url = UrlFormatter.Begin("/api/DocumentDefinitions/{tenantDatabaseName}/DocumentTypes")
                .ReplaceUrlParameter("{tenantDatabaseName}", tenantDatabaseName).Result;
            try
            {
                using var response = await HttpClient.PutAsJsonAsync(url, body,
                    JsonExtensions.GetDefaultJsonSerializeOptions(), cancellationToken);
                await ProcessResponse(response, HttpMethod.Put, url);
            }
            catch (ServerRequestException)
            {
                throw;
            }
            catch (Exception exception)
            {
                throw new ServerRequestException(exception, HttpMethod.Put, url);
            }
        }

        #endregion

        #region IHelpServerClient

        /// <summary>
        /// Reads /api/Help/Info as HelpInfoDto. The explicit implementation keeps it apart from
        /// IInfoServerClient.GetInfoAsync, which has the same name.
        /// </summary>
        async Task<HelpInfoDto> IHelpServerClient.GetInfoAsync(CancellationToken cancellationToken)
        {
            try
            {
                using var response = await HttpClient.GetAsync("/api/Help/Info", cancellationToken);
                return await ProcessResponse<HelpInfoDto>(response, HttpMethod.Get, "/api/Help/Info");
            }
            catch (ServerRequestException)
            {
                throw;
            }
            catch (Exception exception)
            {
                throw new ServerRequestException(exception, HttpMethod.Get, "/api/Help/Info");
            }
        }

        #endregion

        #region IInfoServerClient

        /// <summary>
        /// Reads the server information from /api/Info as ServerInformationDto.
        /// </summary>
        async Task<ServerInformationDto> IInfoServerClient.GetInfoAsync(CancellationToken cancellationToken)
        {
            try
            {
                using var response = await HttpClient.GetAsync("/api/Info", cancellationToken);
                return await ProcessResponse<ServerInformationDto>(response, HttpMethod.Get, "/api/Info");
            }
            catch (ServerRequestException)
            {
                throw;
            }
            catch (Exception exception)
            {
                throw new ServerRequestException(exception, HttpMethod.Get, "/api/Info");
            }
        }

        /// <summary>
        /// Reads the COM settings from /api/Info/Com.
        /// </summary>
        async Task<ComSettingsDto> IInfoServerClient.GetComAsync(CancellationToken cancellationToken)
        {
            try
            {
                using var response = await HttpClient.GetAsync("/api/Info/Com", cancellationToken);
                return await ProcessResponse<ComSettingsDto>(response, HttpMethod.Get, "/api/Info/Com");
            }
            catch (ServerRequestException)
            {
                throw;
            }
            catch (Exception exception)
            {
                throw new ServerRequestException(exception, HttpMethod.Get, "/api/Info/Com");
            }
        }

        #endregion

        #region ILayoutManagementServerClient

        /// <summary>
        /// Copies layout settings to the role named in the path. The DTO describes what is copied.
        /// </summary>
        async Task ILayoutManagementServerClient.PutCopyToRoleByRoleIdentifierAsync(string roleIdentifier, LayoutSettingCopyDto body, CancellationToken cancellationToken)
        {
            var url = UrlFormatter.Begin("/api/LayoutManagement/CopyToRole/{roleIdentifier}")
                .ReplaceUrlParameter("{roleIdentifier}", roleIdentifier).Result;
            try
            {
                using var response = await HttpClient.PutAsJsonAsync(url, body,
                    JsonExtensions.GetDefaultJsonSerializeOptions(), cancellationToken);
                await ProcessResponse(response, HttpMethod.Put, url);
            }
            catch (ServerRequestException)
            {
                throw;
            }
            catch (Exception exception)
            {
                throw new ServerRequestException(exception, HttpMethod.Put, url);
            }
        }

        /// <summary>
        /// Same operation as the role copy above, but aimed at a user identifier.
        /// </summary>
        async Task ILayoutManagementServerClient.PutCopyToUserByUserIdentifierAsync(string userIdentifier, LayoutSettingCopyDto body, CancellationToken cancellationToken)
        {
            var url = UrlFormatter.Begin("/api/LayoutManagement/CopyToUser/{userIdentifier}")
                .ReplaceUrlParameter("{userIdentifier}", userIdentifier).Result;
            try
            {
                using var response = await HttpClient.PutAsJsonAsync(url, body,
                    JsonExtensions.GetDefaultJsonSerializeOptions(), cancellationToken);
                await ProcessResponse(response, HttpMethod.Put, url);
            }
            catch (ServerRequestException)
            {
                throw;
            }
            catch (Exception exception)
            {
                throw new ServerRequestException(exception, HttpMethod.Put, url);
            }
        }

        /// <summary>
        /// Has three placeholders. The DELETE route has no layout segment, while GET and PUT add
        /// layoutIdentifier as a fourth.
        /// </summary>
        async Task ILayoutManagementServerClient.DeleteSettingsByUserIdentifierAndApplicationKeyDtoAndEnvironmentIdentifierAsync(string userIdentifier, ApplicationKeyDto applicationKeyDto, string environmentIdentifier, CancellationToken cancellationToken)
        {
            var url = UrlFormatter.Begin("/api/LayoutManagement/Settings/{userIdentifier}/{applicationKeyDto}/{environmentIdentifier}")
                .ReplaceUrlParameter("{userIdentifier}", userIdentifier)
                .ReplaceUrlParameter("{applicationKeyDto}", applicationKeyDto)
                .ReplaceUrlParameter("{environmentIdentifier}", environmentIdentifier).Result;
            try
            {
                using var response = await HttpClient.DeleteAsync(url, cancellationToken);
                await ProcessResponse(response, HttpMethod.Delete, url);
            }
            catch (ServerRequestException)
            {
                throw;
            }
            catch (Exception exception)
            {
                throw new ServerRequestException(exception, HttpMethod.Delete, url);
            }
        }

        /// <summary>
        /// Fills four path segments. With user U, environment E and layout L the route is
        /// /api/LayoutManagement/Settings/U/K/E/L, where K is the text the formatter produces for
        /// the application key.
        /// </summary>
        async Task<LayoutSettingsDto> ILayoutManagementServerClient.GetSettingsByUserIdentifierAndApplicationKeyDtoAndEnvironmentIdentifierAndLayoutIdentifierAsync(string userIdentifier, ApplicationKeyDto applicationKeyDto, string environmentIdentifier, string layoutIdentifier, CancellationToken cancellationToken)
        {
            var url = UrlFormatter.Begin("/api/LayoutManagement/Settings/{userIdentifier}/{applicationKeyDto}/{environmentIdentifier}/{layoutIdentifier}")
                .ReplaceUrlParameter("{userIdentifier}", userIdentifier)
                .ReplaceUrlParameter("{applicationKeyDto}", applicationKeyDto)
                .ReplaceUrlParameter("{environmentIdentifier}", environmentIdentifier)
                .ReplaceUrlParameter("{layoutIdentifier}", layoutIdentifier).Result;
            try
            {
                using var response = await HttpClient.GetAsync(url, cancellationToken);
                return await ProcessResponse<LayoutSettingsDto>(response, HttpMethod.Get, url);
            }
            catch (ServerRequestException)
            {
                throw;
            }
            catch (Exception exception)
            {
                throw new ServerRequestException(exception, HttpMethod.Get, url);
            }
        }

        /// <summary>
        /// Writes LayoutSettingsDto, the same type the GET above returns, to the same four-segment
        /// route.
        /// </summary>
        async Task ILayoutManagementServerClient.PutSettingsByUserIdentifierAndApplicationKeyDtoAndEnvironmentIdentifierAndLayoutIdentifierAsync(string userIdentifier, ApplicationKeyDto applicationKeyDto, string environmentIdentifier, string layoutIdentifier, LayoutSettingsDto body, CancellationToken cancellationToken)
        {
            var url = UrlFormatter.Begin("/api/LayoutManagement/Settings/{userIdentifier}/{applicationKeyDto}/{environmentIdentifier}/{layoutIdentifier}")
                .ReplaceUrlParameter("{userIdentifier}", userIdentifier)
                .ReplaceUrlParameter("{applicationKeyDto}", applicationKeyDto)
                .ReplaceUrlParameter("{environmentIdentifier}", environmentIdentifier)
                .ReplaceUrlParameter("{layoutIdentifier}", layoutIdentifier).Result;
            try
            {
                using var response = await HttpClient.PutAsJsonAsync(url, body,
                    JsonExtensions.GetDefaultJsonSerializeOptions(), cancellationToken);
                await ProcessResponse(response, HttpMethod.Put, url);
            }
            catch (ServerRequestException)
            {
                throw;
            }
            catch (Exception exception)
            {
                throw new ServerRequestException(exception, HttpMethod.Put, url);
            }
        }

        #endregion

        #region ILdapServerClient

        /// <summary>
        /// The lookup sends settings in the body, so it is a POST even though it returns data, here
        /// the attribute names.
        /// </summary>
        async Task<LdapAttributesDto> ILdapServerClient.PostAttributeNamesAsync(LdapSettingsForGroupsAndAttributesDto body, CancellationToken cancellationToken)
        {
            try
            {
                using var response = await HttpClient.PostAsJsonAsync("/api/Ldap/AttributeNames", body,
                    JsonExtensions.GetDefaultJsonSerializeOptions(), cancellationToken);
                return await ProcessResponse<LdapAttributesDto>(response, HttpMethod.Post,
                    "/api/Ldap/AttributeNames");
            }
            catch (ServerRequestException)
            {
                throw;
            }
            catch (Exception exception)
            {
                throw new ServerRequestException(exception, HttpMethod.Post, "/api/Ldap/AttributeNames");
            }
        }

        /// <summary>
        /// POST without a body to CreateAllUsers. No result is read.
        /// </summary>
        async Task ILdapServerClient.PostCreateAllUsersAsync(CancellationToken cancellationToken)
        {
            try
            {
                using var response =
                    await HttpClient.PostAsync("/api/Ldap/CreateAllUsers", null, cancellationToken);
                await ProcessResponse(response, HttpMethod.Post, "/api/Ldap/CreateAllUsers");
            }
            catch (ServerRequestException)
            {
                throw;
            }
            catch (Exception exception)
            {
                throw new ServerRequestException(exception, HttpMethod.Post, "/api/Ldap/CreateAllUsers");
            }
        }

        /// <summary>
        /// Posts LdapSettingsDto and returns a bare array of entries, not an ODataValue envelope.
        /// </summary>
        async Task<LdapEntityDto[]> ILdapServerClient.PostEntriesAsync(LdapSettingsDto body, CancellationToken cancellationToken)
        {
            try
            {
                using var response = await HttpClient.PostAsJsonAsync("/api/Ldap/Entries", body,
                    JsonExtensions.GetDefaultJsonSerializeOptions(), cancellationToken);
                return await ProcessResponse<LdapEntityDto[]>(response, HttpMethod.Post, "/api/Ldap/Entries");
            }
            catch (ServerRequestException)
            {
                throw;
            }
            catch (Exception exception)
            {
                throw new ServerRequestException(exception, HttpMethod.Post, "/api/Ldap/Entries");
            }
        }

        /// <summary>
        /// Returns the groups as a bare array and takes the same settings type as the
        /// attribute-name lookup.
        /// </summary>
        async Task<LdapGroupDto[]> ILdapServerClient.PostGroupsAsync(LdapSettingsForGroupsAndAttributesDto body, CancellationToken cancellationToken)
        {
            try
            {
                using var response = await HttpClient.PostAsJsonAsync("/api/Ldap/Groups", body,
                    JsonExtensions.GetDefaultJsonSerializeOptions(), cancellationToken);
                return await ProcessResponse<LdapGroupDto[]>(response, HttpMethod.Post, "/api/Ldap/Groups");
            }
            catch (ServerRequestException)
            {
                throw;
            }
            catch (Exception exception)
            {
                throw new ServerRequestException(exception, HttpMethod.Post, "/api/Ldap/Groups");
            }
        }

        /// <summary>
        /// Reads the stored LDAP settings as LdapSettingsDto.
        /// </summary>
        async Task<LdapSettingsDto> ILdapServerClient.GetSettingsAsync(CancellationToken cancellationToken)
        {
            try
            {
                using var response = await HttpClient.GetAsync("/api/Ldap/Settings", cancellationToken);
                return await ProcessResponse<LdapSettingsDto>(response, HttpMethod.Get, "/api/Ldap/Settings");
            }
            catch (ServerRequestException)
            {
                throw;
            }
            catch (Exception exception)
            {
                throw new ServerRequestException(exception, HttpMethod.Get, "/api/Ldap/Settings");
            }
        }

        /// <summary>
        /// Replaces the LDAP settings. The reply body is ignored.
        /// </summary>
        async Task ILdapServerClient.PutSettingsAsync(LdapSettingsDto body, CancellationToken cancellationToken)
        {
            try
            {
                using var response = await HttpClient.PutAsJsonAsync("/api/Ldap/Settings", body,
                    JsonExtensions.GetDefaultJsonSerializeOptions(), cancellationToken);
                await ProcessResponse(response, HttpMethod.Put, "/api/Ldap/Settings");
            }
            catch (ServerRequestException)
            {
                throw;
            }
            catch (Exception exception)
            {
                throw new ServerRequestException(exception, HttpMethod.Put, "/api/Ldap/Settings");
            }
        }

        /// <summary>
        /// POST without a body to AutoDetect. Nothing is returned to the caller.
        /// </summary>
        async Task ILdapServerClient.PostSettingsAutoDetectAsync(CancellationToken cancellationToken)
        {
            try
            {
                using var response =
                    await HttpClient.PostAsync("/api/Ldap/Settings/AutoDetect", null, cancellationToken);
                await ProcessResponse(response, HttpMethod.Post, "/api/Ldap/Settings/AutoDetect");
            }
            catch (ServerRequestException)
            {
                throw;
            }
            catch (Exception exception)
            {
                throw new ServerRequestException(exception, HttpMethod.Post, "/api/Ldap/Settings/AutoDetect");
            }
        }

        /// <summary>
        /// Sends connection settings and reads the detected base distinguished name.
        /// </summary>
        async Task<DetectBaseDistinguishedNameDto> ILdapServerClient.PostSettingsDetectBaseDistinguishedNameAsync(LdapSettingsConnectionDto body, CancellationToken cancellationToken)
        {
            try
            {
                using var response = await HttpClient.PostAsJsonAsync(
                    "/api/Ldap/Settings/DetectBaseDistinguishedName", body,
                    JsonExtensions.GetDefaultJsonSerializeOptions(), cancellationToken);
                return await ProcessResponse<DetectBaseDistinguishedNameDto>(response, HttpMethod.Post,
                    "/api/Ldap/Settings/DetectBaseDistinguishedName");
            }
            catch (ServerRequestException)
            {
                throw;
            }
            catch (Exception exception)
            {
                throw new ServerRequestException(exception, HttpMethod.Post,
                    "/api/Ldap/Settings/DetectBaseDistinguishedName");
            }
        }

        /// <summary>
        /// Sends connection settings and reads the detected port as DetectLdapPortDto.
        /// </summary>
        async Task<DetectLdapPortDto> ILdapServerClient.PostSettingsDetectPortAsync(LdapSettingsConnectionDto body, CancellationToken cancellationToken)
        {
            try
            {
                using var response = await HttpClient.PostAsJsonAsync("/api/Ldap/Settings/DetectPort", body,
                    JsonExtensions.GetDefaultJsonSerializeOptions(), cancellationToken);
                return await ProcessResponse<DetectLdapPortDto>(response, HttpMethod.Post,
                    "/api/Ldap/Settings/DetectPort");
            }
            catch (ServerRequestException)
            {
                throw;
            }
            catch (Exception exception)
            {
                throw new ServerRequestException(exception, HttpMethod.Post, "/api/Ldap/Settings/DetectPort");
            }
        }

        /// <summary>
        /// Reads the synchronization settings from Settings/Sync.
        /// </summary>
        async Task<LdapSyncDto> ILdapServerClient.GetSettingsSyncAsync(CancellationToken cancellationToken)
        {
            try
            {
                using var response = await HttpClient.GetAsync("/api/Ldap/Settings/Sync", cancellationToken);
                return await ProcessResponse<LdapSyncDto>(response, HttpMethod.Get, "/api/Ldap/Settings/Sync");
            }
            catch (ServerRequestException)
            {
                throw;
            }
            catch (Exception exception)
            {
                throw new ServerRequestException(exception, HttpMethod.Get, "/api/Ldap/Settings/Sync");
            }
        }

        /// <summary>
        /// Writes the synchronization settings with the same LdapSyncDto type the GET returns.
        /// </summary>
        async Task ILdapServerClient.PutSettingsSyncAsync(LdapSyncDto body, CancellationToken cancellationToken)
        {
            try
            {
                using var response = await HttpClient.PutAsJsonAsync("/api/Ldap/Settings/Sync", body,
                    JsonExtensions.GetDefaultJsonSerializeOptions(), cancellationToken);
                await ProcessResponse(response, HttpMethod.Put, "/api/Ldap/Settings/Sync");
            }
            catch (ServerRequestException)
            {
                throw;
            }
            catch (Exception exception)
            {
                throw new ServerRequestException(exception, HttpMethod.Put, "/api/Ldap/Settings/Sync");
            }
        }

        /// <summary>
        /// Posts connection settings to Settings/Test and returns LdapTestConnectionDto. Only a
        /// non-2xx status raises an exception.
        /// </summary>
        async Task<LdapTestConnectionDto> ILdapServerClient.PostSettingsTestAsync(LdapSettingsConnectionDto body, CancellationToken cancellationToken)
        {
            try
            {
                using var response = await HttpClient.PostAsJsonAsync("/api/Ldap/Settings/Test", body,
                    JsonExtensions.GetDefaultJsonSerializeOptions(), cancellationToken);
                return await ProcessResponse<LdapTestConnectionDto>(response, HttpMethod.Post,
                    "/api/Ldap/Settings/Test");
            }
            catch (ServerRequestException)
            {
                throw;
            }
            catch (Exception exception)
            {
                throw new ServerRequestException(exception, HttpMethod.Post, "/api/Ldap/Settings/Test");
            }
        }

        /// <summary>
        /// POST without a body to Synchronization. No result is read.
        /// </summary>
        async Task ILdapServerClient.PostSynchronizationAsync(CancellationToken cancellationToken)
        {
            try
            {
                using var response =
                    await HttpClient.PostAsync("/api/Ldap/Synchronization", null, cancellationToken);
                await ProcessResponse(response, HttpMethod.Post, "/api/Ldap/Synchronization");
            }
            catch (ServerRequestException)
            {
                throw;
            }
            catch (Exception exception)
            {
                throw new ServerRequestException(exception, HttpMethod.Post, "/api/Ldap/Synchronization");
            }
        }

        /// <summary>
        /// Reads the synchronization lock state as LdapSyncLockStateDto.
        /// </summary>
        async Task<LdapSyncLockStateDto> ILdapServerClient.GetSyncLockStateAsync(CancellationToken cancellationToken)
        {
            try
            {
                using var response = await HttpClient.GetAsync("/api/Ldap/SyncLockState", cancellationToken);
                return await ProcessResponse<LdapSyncLockStateDto>(response, HttpMethod.Get,
                    "/api/Ldap/SyncLockState");
            }
            catch (ServerRequestException)
            {
                throw;
            }
            catch (Exception exception)
            {
                throw new ServerRequestException(exception, HttpMethod.Get, "/api/Ldap/SyncLockState");
            }
        }

        /// <summary>
        /// Reads the users as a bare array of LdapEditUserDto.
        /// </summary>
        async Task<LdapEditUserDto[]> ILdapServerClient.GetUsersAsync(CancellationToken cancellationToken)
        {
            try
            {
                using var response = await HttpClient.GetAsync("/api/Ldap/Users", cancellationToken);
                return await ProcessResponse<LdapEditUserDto[]>(response, HttpMethod.Get, "/api/Ldap/Users");
            }
            catch (ServerRequestException)
            {
                throw;
            }
            catch (Exception exception)
            {
                throw new ServerRequestException(exception, HttpMethod.Get, "/api/Ldap/Users");
            }
        }

        /// <summary>
        /// Creates a user from CreateNewLdapUserDto and returns UserCreatedDto, the same result
        /// type as the user management create calls.
        /// </summary>
        async Task<UserCreatedDto> ILdapServerClient.PostUsersAsync(CreateNewLdapUserDto body, CancellationToken cancellationToken)
        {
            try
            {
                using var response = await HttpClient.PostAsJsonAsync("/api/Ldap/Users", body,
                    JsonExtensions.GetDefaultJsonSerializeOptions(), cancellationToken);
                return await ProcessResponse<UserCreatedDto>(response, HttpMethod.Post, "/api/Ldap/Users");
            }
            catch (ServerRequestException)
            {
                throw;
            }
            catch (Exception exception)
            {
                throw new ServerRequestException(exception, HttpMethod.Post, "/api/Ldap/Users");
            }
        }

        /// <summary>
        /// PUT on the collection route with a ReAssignLdapUserDto body.
        /// </summary>
        async Task ILdapServerClient.PutUsersAsync(ReAssignLdapUserDto body, CancellationToken cancellationToken)
        {
            try
            {
                using var response = await HttpClient.PutAsJsonAsync("/api/Ldap/Users", body,
                    JsonExtensions.GetDefaultJsonSerializeOptions(), cancellationToken);
                await ProcessResponse(response, HttpMethod.Put, "/api/Ldap/Users");
            }
            catch (ServerRequestException)
            {
                throw;
            }
            catch (Exception exception)
            {
                throw new ServerRequestException(exception, HttpMethod.Put, "/api/Ldap/Users");
            }
        }

        /// <summary>
        /// DELETE for the user named in the path.
        /// </summary>
        async Task ILdapServerClient.DeleteUsersByUserIdentifierAsync(string userIdentifier, CancellationToken cancellationToken)
        {
            var url = UrlFormatter.Begin("/api/Ldap/Users/{userIdentifier}")
                .ReplaceUrlParameter("{userIdentifier}", userIdentifier).Result;
            try
            {
                using var response = await HttpClient.DeleteAsync(url, cancellationToken);
                await ProcessResponse(response, HttpMethod.Delete, url);
            }
            catch (ServerRequestException)
            {
                throw;
            }
            catch (Exception exception)
            {
                throw new ServerRequestException(exception, HttpMethod.Delete, url);
            }
        }

        /// <summary>
        /// Reads one user as LdapUserDto, a different type from the LdapEditUserDto items of the
        /// list.
        /// </summary>
        async Task<LdapUserDto> ILdapServerClient.GetUsersByUserIdentifierAsync(string userIdentifier, CancellationToken cancellationToken)
        {
            var url = UrlFormatter.Begin("/api/Ldap/Users/{userIdentifier}")
                .ReplaceUrlParameter("{userIdentifier}", userIdentifier).Result;
            try
            {
                using var response = await HttpClient.GetAsync(url, cancellationToken);
                return await ProcessResponse<LdapUserDto>(response, HttpMethod.Get, url);
            }
            catch (ServerRequestException)
            {
                throw;
            }
            catch (Exception exception)
            {
                throw new ServerRequestException(exception, HttpMethod.Get, url);
            }
        }

        /// <summary>
        /// PUT without a body. Only the identifier in the path is sent.
        /// </summary>
        async Task ILdapServerClient.PutUsersByUserIdentifierAsync(string userIdentifier, CancellationToken cancellationToken)
        {
            var url = UrlFormatter.Begin("/api/Ldap/Users/{userIdentifier}")
                .ReplaceUrlParameter("{userIdentifier}", userIdentifier).Result;
            try
            {
                using var response = await HttpClient.PutAsync(url, null, cancellationToken);
                await ProcessResponse(response, HttpMethod.Put, url);
            }
            catch (ServerRequestException)
            {
                throw;
            }
            catch (Exception exception)
            {
                throw new ServerRequestException(exception, HttpMethod.Put, url);
            }
        }

        #endregion

        #region ILicenceServerClient

        /// <summary>
        /// DELETE on /api/Licence. GET, POST, PUT and DELETE all use this one route.
        /// </summary>
        async Task ILicenceServerClient.DeleteLicenceAsync(CancellationToken cancellationToken)
        {
            try
            {
                using var response = await HttpClient.DeleteAsync("/api/Licence", cancellationToken);
                await ProcessResponse(response, HttpMethod.Delete, "/api/Licence");
            }
            catch (ServerRequestException)
            {
                throw;
            }
            catch (Exception exception)
            {
                throw new ServerRequestException(exception, HttpMethod.Delete, "/api/Licence");
            }
        }

        /// <summary>
        /// Reads the licence as LicenceReadDto.
        /// </summary>
        async Task<LicenceReadDto> ILicenceServerClient.GetLicenceAsync(CancellationToken cancellationToken)
        {
            try
            {
                using var response = await HttpClient.GetAsync("/api/Licence", cancellationToken);
                return await ProcessResponse<LicenceReadDto>(response, HttpMethod.Get, "/api/Licence");
            }
            catch (ServerRequestException)
            {
                throw;
            }
            catch (Exception exception)
            {
                throw new ServerRequestException(exception, HttpMethod.Get, "/api/Licence");
            }
        }

        /// <summary>
        /// Posts LicenceWriteDto and reads LicensePostedDto from the reply.
        /// </summary>
        async Task<LicensePostedDto> ILicenceServerClient.PostLicenceAsync(LicenceWriteDto body, CancellationToken cancellationToken)
        {
            try
            {
                using var response = await HttpClient.PostAsJsonAsync("/api/Licence", body,
                    JsonExtensions.GetDefaultJsonSerializeOptions(), cancellationToken);
                return await ProcessResponse<LicensePostedDto>(response, HttpMethod.Post, "/api/Licence");
            }
            catch (ServerRequestException)
            {
                throw;
            }
            catch (Exception exception)
            {
                throw new ServerRequestException(exception, HttpMethod.Post, "/api/Licence");
            }
        }

        /// <summary>
        /// PUT without a body whose reply is read as RefreshLicenceResponseDto. The other body-less
        /// PUTs in this class ignore the reply.
        /// </summary>
        async Task<RefreshLicenceResponseDto> ILicenceServerClient.PutLicenceAsync(CancellationToken cancellationToken)
        {
            try
            {
                using var response = await HttpClient.PutAsync("/api/Licence", null, cancellationToken);
                return await ProcessResponse<RefreshLicenceResponseDto>(response, HttpMethod.Put, "/api/Licence");
            }
            catch (ServerRequestException)
            {
                throw;
            }
            catch (Exception exception)
            {
                throw new ServerRequestException(exception, HttpMethod.Put, "/api/Licence");
            }
        }

        /// <summary>
        /// POST without a body to Licence/Demo.
        /// </summary>
        async Task ILicenceServerClient.PostDemoAsync(CancellationToken cancellationToken)
        {
            try
            {
                using var response = await HttpClient.PostAsync("/api/Licence/Demo", null, cancellationToken);
                await ProcessResponse(response, HttpMethod.Post, "/api/Licence/Demo");
            }
            catch (ServerRequestException)
            {
                throw;
            }
            catch (Exception exception)
            {
                throw new ServerRequestException(exception, HttpMethod.Post, "/api/Licence/Demo");
            }
        }

        /// <summary>
        /// PUT to Licence/Demo with the same LicenceWriteDto type used for posting a licence.
        /// </summary>
        async Task ILicenceServerClient.PutDemoAsync(LicenceWriteDto body, CancellationToken cancellationToken)
        {
            try
            {
                using var response = await HttpClient.PutAsJsonAsync("/api/Licence/Demo", body,
                    JsonExtensions.GetDefaultJsonSerializeOptions(), cancellationToken);
                await ProcessResponse(response, HttpMethod.Put, "/api/Licence/Demo");
            }
            catch (ServerRequestException)
            {
                throw;
            }
            catch (Exception exception)
            {
                throw new ServerRequestException(exception, HttpMethod.Put, "/api/Licence/Demo");
            }
        }

        /// <summary>
        /// Reads the licence holder as LicenceHolderDto.
        /// </summary>
        async Task<LicenceHolderDto> ILicenceServerClient.GetLicenceHolderAsync(CancellationToken cancellationToken)
        {
            try
            {
                using var response = await HttpClient.GetAsync("/api/Licence/LicenceHolder", cancellationToken);
                return await ProcessResponse<LicenceHolderDto>(response, HttpMethod.Get, "/api/Licence/LicenceHolder");
            }
            catch (ServerRequestException)
            {
                throw;
            }
            catch (Exception exception)
            {
                throw new ServerRequestException(exception, HttpMethod.Get, "/api/Licence/LicenceHolder");
            }
        }

        /// <summary>
        /// Reads the licence schema as LicenceSchemaDto.
        /// </summary>
        async Task<LicenceSchemaDto> ILicenceServerClient.GetSchemaAsync(CancellationToken cancellationToken)
        {
            try
            {
                using var response = await HttpClient.GetAsync("/api/Licence/Schema", cancellationToken);
                return await ProcessResponse<LicenceSchemaDto>(response, HttpMethod.Get, "/api/Licence/Schema");
            }
            catch (ServerRequestException)
            {
                throw;
            }
            catch (Exception exception)
            {
                throw new ServerRequestException(exception, HttpMethod.Get, "/api/Licence/Schema");
            }
        }

        /// <summary>
        /// Reads the specialist dealer data as SpecialistDealerDataDto.
        /// </summary>
        async Task<SpecialistDealerDataDto> ILicenceServerClient.GetSpecialistDealerAsync(CancellationToken cancellationToken)
        {
            try
            {
                using var response = await HttpClient.GetAsync("/api/Licence/SpecialistDealer", cancellationToken);
                return await ProcessResponse<SpecialistDealerDataDto>(response, HttpMethod.Get, "/api/Licence/SpecialistDealer");
            }
            catch (ServerRequestException)
            {
                throw;
            }
            catch (Exception exception)
            {
                throw new ServerRequestException(exception, HttpMethod.Get, "/api/Licence/SpecialistDealer");
            }
        }

        #endregion

        #region ILocalizationServerClient

        /// <summary>
        /// Reads a translation dictionary for one application key and language, both placed in the
        /// path. The reply must be a JSON object whose values are all strings. Any other value type
        /// fails deserialization and is wrapped in ServerRequestException.
        /// </summary>
        async Task<System.Collections.Generic.Dictionary<string, string>> ILocalizationServerClient.GetDictionaryByApplicationIdentifierAndLanguageIdentifierAsync(ApplicationKeyDto applicationIdentifier, string languageIdentifier, CancellationToken cancellationToken)
        {
            var url = UrlFormatter.Begin("/api/Localization/Dictionary/{applicationIdentifier}/{languageIdentifier}")
                .ReplaceUrlParameter("{applicationIdentifier}", applicationIdentifier)
                .ReplaceUrlParameter("{languageIdentifier}", languageIdentifier).Result;
            try
            {
                using var response = await HttpClient.GetAsync(url, cancellationToken);
                // A 204 reply gives a null dictionary, not an empty one.
                return await ProcessResponse<System.Collections.Generic.Dictionary<string, string>>(response, HttpMethod.Get, url);
            }
            catch (ServerRequestException)
            {
                throw;
            }
            catch (Exception exception)
            {
                throw new ServerRequestException(exception, HttpMethod.Get, url);
            }
        }

        /// <summary>
        /// Reads the available languages, unwrapped from ODataValue.
        /// </summary>
        async Task<LanguageInfoDto[]> ILocalizationServerClient.GetLanguagesAsync(CancellationToken cancellationToken)
        {
            try
            {
                using var response = await HttpClient.GetAsync("/api/Localization/Languages", cancellationToken);
                var odataResponse =
                    await ProcessResponse<ODataValue<LanguageInfoDto[]>>(response, HttpMethod.Get,
                        "/api/Localization/Languages");
                return odataResponse.Value;
            }
            catch (ServerRequestException)
            {
                throw;
            }
            catch (Exception exception)
            {
                throw new ServerRequestException(exception, HttpMethod.Get, "/api/Localization/Languages");
            }
        }

        #endregion

        #region ILockManagementServerClient

        /// <summary>
        /// actionName goes into the query string rather than into a path segment.
        /// </summary>
        async Task<ActionLockItemDto[]> ILockManagementServerClient.GetActionLocksAsync(string actionName, CancellationToken cancellationToken)
        {
            // TryAddQueryParameter is applied to the path without a template, so the route has no
            // placeholders to fill.
            var url = UrlFormatter.Begin("/api/LockManagement/ActionLocks")
                .TryAddQueryParameter("actionName", actionName).Result;
            try
            {
                using var response = await HttpClient.GetAsync(url, cancellationToken);
                return await ProcessResponse<ActionLockItemDto[]>(response, HttpMethod.Get, url);
            }
            catch (ServerRequestException)
            {
                throw;
            }
            catch (Exception exception)
            {
                throw new ServerRequestException(exception, HttpMethod.Get, url);
            }
        }

        /// <summary>
        /// Requests an action lock with ActionLockRequestDto and returns the server's
        /// ActionLockResponseDto.
        /// </summary>
        async Task<ActionLockResponseDto> ILockManagementServerClient.PostActionLocksAsync(ActionLockRequestDto body, CancellationToken cancellationToken)
        {
            try
            {
                using var response = await HttpClient.PostAsJsonAsync("/api/LockManagement/ActionLocks", body,
                    JsonExtensions.GetDefaultJsonSerializeOptions(), cancellationToken);
                return await ProcessResponse<ActionLockResponseDto>(response, HttpMethod.Post,
                    "/api/LockManagement/ActionLocks");
            }
            catch (ServerRequestException)
            {
                throw;
            }
            catch (Exception exception)
            {
                throw new ServerRequestException(exception, HttpMethod.Post, "/api/LockManagement/ActionLocks");
            }
        }

        /// <summary>
        /// Deletes the action lock named by the identifier in the path.
        /// </summary>
        async Task ILockManagementServerClient.DeleteActionLocksByActionLockIdentifierAsync(string actionLockIdentifier, CancellationToken cancellationToken)
        {
            var url = UrlFormatter.Begin("/api/LockManagement/ActionLocks/{actionLockIdentifier}")
                .ReplaceUrlParameter("{actionLockIdentifier}", actionLockIdentifier).Result;
            try
            {
                using var response = await HttpClient.DeleteAsync(url, cancellationToken);
                await ProcessResponse(response, HttpMethod.Delete, url);
            }
            catch (ServerRequestException)
            {
                throw;
            }
            catch (Exception exception)
            {
                throw new ServerRequestException(exception, HttpMethod.Delete, url);
            }
        }

        /// <summary>
        /// Changes an existing action lock with ChangeActionLockRequestDto.
        /// </summary>
        async Task ILockManagementServerClient.PutActionLocksByActionLockIdentifierAsync(string actionLockIdentifier, ChangeActionLockRequestDto body, CancellationToken cancellationToken)
        {
            var url = UrlFormatter.Begin("/api/LockManagement/ActionLocks/{actionLockIdentifier}")
                .ReplaceUrlParameter("{actionLockIdentifier}", actionLockIdentifier).Result;
            try
            {
                using var response = await HttpClient.PutAsJsonAsync(url, body,
                    JsonExtensions.GetDefaultJsonSerializeOptions(), cancellationToken);
                await ProcessResponse(response, HttpMethod.Put, url);
            }
            catch (ServerRequestException)
            {
                throw;
            }
            catch (Exception exception)
            {
                throw new ServerRequestException(exception, HttpMethod.Put, url);
            }
        }

        #endregion

        #region ILoggingServerClient

        /// <summary>
        /// type is a LogTypeDto formatted into the first segment, and logIdentifier goes into the
        /// second.
        /// </summary>
        async Task<CheckLogFilesDto> ILoggingServerClient.GetCheckLogFilesByTypeAndLogIdentifierAsync(LogTypeDto type, string logIdentifier, CancellationToken cancellationToken)
        {
            var url = UrlFormatter.Begin("/api/Logging/CheckLogFiles/{type}/{logIdentifier}")
                .ReplaceUrlParameter("{type}", type).ReplaceUrlParameter("{logIdentifier}", logIdentifier).Result;
            try
            {
                using var response = await HttpClient.GetAsync(url, cancellationToken);
                return await ProcessResponse<CheckLogFilesDto>(response, HttpMethod.Get, url);
            }
            catch (ServerRequestException)
            {
                throw;
            }
            catch (Exception exception)
            {
                throw new ServerRequestException(exception, HttpMethod.Get, url);
            }
        }

        /// <summary>
        /// Lists log information, unwrapped from ODataValue.
        /// </summary>
        async Task<LogInformationDto[]> ILoggingServerClient.GetLogsAsync(CancellationToken cancellationToken)
        {
            try
            {
                using var response = await HttpClient.GetAsync("/api/Logging/Logs", cancellationToken);
                var odataResponse =
                    await ProcessResponse<ODataValue<LogInformationDto[]>>(response, HttpMethod.Get,
                        "/api/Logging/Logs");
                return odataResponse.Value;
            }
            catch (ServerRequestException)
            {
                throw;
            }
            catch (Exception exception)
            {
                throw new ServerRequestException(exception, HttpMethod.Get, "/api/Logging/Logs");
            }
        }

        /// <summary>
        /// Deletes the log named by type and identifier.
        /// </summary>
        async Task ILoggingServerClient.DeleteLogsByTypeAndLogIdentifierAsync(LogTypeDto type, string logIdentifier, CancellationToken cancellationToken)
        {
            var url = UrlFormatter.Begin("/api/Logging/Logs/{type}/{logIdentifier}")
                .ReplaceUrlParameter("{type}", type).ReplaceUrlParameter("{logIdentifier}", logIdentifier).Result;
            try
            {
                using var response = await HttpClient.DeleteAsync(url, cancellationToken);
                await ProcessResponse(response, HttpMethod.Delete, url);
            }
            catch (ServerRequestException)
            {
                throw;
            }
            catch (Exception exception)
            {
                throw new ServerRequestException(exception, HttpMethod.Delete, url);
            }
        }

        /// <summary>
        /// Uses the same route as the delete above but downloads the log as a file stream through
        /// GetFileStreamResultAsync.
        /// </summary>
        async Task<FileStreamResult> ILoggingServerClient.GetLogsByTypeAndLogIdentifierAsync(LogTypeDto type, string logIdentifier, CancellationToken cancellationToken)
        {
            var url = UrlFormatter.Begin("/api/Logging/Logs/{type}/{logIdentifier}")
                .ReplaceUrlParameter("{type}", type).ReplaceUrlParameter("{logIdentifier}", logIdentifier).Result;
            return await GetFileStreamResultAsync(url, cancellationToken);
        }

        #endregion

        #region IMacroManagementServerClient

        /// <summary>
        /// Writes a ChangeMacroDto for the macro named in the path.
        /// </summary>
        async Task IMacroManagementServerClient.PutByMacroIdentifierAsync(string macroIdentifier, ChangeMacroDto body, CancellationToken cancellationToken)
        {
            var url = UrlFormatter.Begin("/api/MacroManagement/{macroIdentifier}")
                .ReplaceUrlParameter("{macroIdentifier}", macroIdentifier).Result;
            try
            {
                using var response = await HttpClient.PutAsJsonAsync(url, body,
                    JsonExtensions.GetDefaultJsonSerializeOptions(), cancellationToken);
                await ProcessResponse(response, HttpMethod.Put, url);
            }
            catch (ServerRequestException)
            {
                throw;
            }
            catch (Exception exception)
            {
                throw new ServerRequestException(exception, HttpMethod.Put, url);
            }
        }

        #endregion

        #region IMaintenanceServerClient

        /// <summary>
        /// DELETE on /api/Maintenance with no parameters and no body.
        /// </summary>
        async Task IMaintenanceServerClient.DeleteMaintenanceAsync(CancellationToken cancellationToken)
        {
            try
            {
                using var response = await HttpClient.DeleteAsync("/api/Maintenance", cancellationToken);
                await ProcessResponse(response, HttpMethod.Delete, "/api/Maintenance");
            }
            catch (ServerRequestException)
            {
                throw;
            }
            catch (Exception exception)
            {
                throw new ServerRequestException(exception, HttpMethod.Delete, "/api/Maintenance");
            }
        }

        /// <summary>
        /// PUT on /api/Maintenance without a body. Together with the DELETE above it covers the two
        /// verbs on this route.
        /// </summary>
        async Task IMaintenanceServerClient.PutMaintenanceAsync(CancellationToken cancellationToken)
        {
            try
            {
                using var response = await HttpClient.PutAsync("/api/Maintenance", null, cancellationToken);
                await ProcessResponse(response, HttpMethod.Put, "/api/Maintenance");
            }
            catch (ServerRequestException)
            {
                throw;
            }
            catch (Exception exception)
            {
                throw new ServerRequestException(exception, HttpMethod.Put, "/api/Maintenance");
            }
        }

        #endregion

        #region IMasterDataServerClient

        /// <summary>
        /// Both database names go into the query string rather than into path segments.
        /// </summary>
        async Task<MasterDataUpdateInfoDto> IMasterDataServerClient.GetDefaultsAsync(string tenantDatabaseName, string yearDatabaseName, CancellationToken cancellationToken)
        {
            var url = UrlFormatter.Begin("/api/MasterData/Defaults")
                .TryAddQueryParameter("tenantDatabaseName", tenantDatabaseName)
                .TryAddQueryParameter("yearDatabaseName", yearDatabaseName).Result;
            try
            {
                using var response = await HttpClient.GetAsync(url, cancellationToken);
                return await ProcessResponse<MasterDataUpdateInfoDto>(response, HttpMethod.Get, url);
            }
            catch (ServerRequestException)
            {
                throw;
            }
            catch (Exception exception)
            {
                throw new ServerRequestException(exception, HttpMethod.Get, url);
            }
        }

        /// <summary>
        /// Writes MasterDataUpdateInfoDto, the type the GET above returns, to the parameterless
        /// route.
        /// </summary>
        async Task IMasterDataServerClient.PutDefaultsAsync(MasterDataUpdateInfoDto body, CancellationToken cancellationToken)
        {
            try
            {
                using var response = await HttpClient.PutAsJsonAsync("/api/MasterData/Defaults", body,
                    JsonExtensions.GetDefaultJsonSerializeOptions(), cancellationToken);
                await ProcessResponse(response, HttpMethod.Put, "/api/MasterData/Defaults");
            }
            catch (ServerRequestException)
            {
                throw;
            }
            catch (Exception exception)
            {
                throw new ServerRequestException(exception, HttpMethod.Put, "/api/MasterData/Defaults");
            }
        }

        /// <summary>
        /// Reads an update script for the database and identifier given in the path.
        /// </summary>
        async Task<MasterDataUpdateScriptDto> IMasterDataServerClient.GetDefaultsByDatabaseNameAndIdentifierAsync(string databaseName, string identifier, CancellationToken cancellationToken)
        {
            var url = UrlFormatter.Begin("/api/MasterData/Defaults/{databaseName}/{identifier}")
                .ReplaceUrlParameter("{databaseName}", databaseName)
                .ReplaceUrlParameter("{identifier}", identifier).Result;
            try
            {
                using var response = await HttpClient.GetAsync(url, cancellationToken);
                return await ProcessResponse<MasterDataUpdateScriptDto>(response, HttpMethod.Get, url);
            }
            catch (ServerRequestException)
            {
                throw;
            }
            catch (Exception exception)
            {
                throw new ServerRequestException(exception, HttpMethod.Get, url);
            }
        }

        /// <summary>
        /// Import uses PUT with multipart content, where the backup, log file and Datanorm uploads
        /// use POST. The boundary and form part are built the same way.
        /// </summary>
        async Task IMasterDataServerClient.PutImportByDatabaseNameAsync(string databaseName, Stream stream, string fileName, CancellationToken cancellationToken)
        {
            var url = UrlFormatter.Begin("/api/MasterData/Import/{databaseName}")
                .ReplaceUrlParameter("{databaseName}", databaseName).Result;
            try
            {
                byte[] hash;
                using (var md5 = MD5.Create())
                {
                    hash = md5.ComputeHash(Encoding.UTF8.GetBytes(fileName + DateTime.Now));
                }

                var multipartContent = new MultipartFormDataContent("--SL" + new Guid(hash) + "SL--");
                multipartContent.Add(new StreamContent(stream), "file", fileName!);
                using var response = await HttpClient.PutAsync(url, multipartContent, cancellationToken);
                await ProcessResponse(response, HttpMethod.Put, url);
            }
            catch (ServerRequestException)
            {
                throw;
            }
            catch (Exception exception)
            {
                throw new ServerRequestException(exception, HttpMethod.Put, url);
            }
        }

        #endregion

        #region IPayrollsServerClient

        /// <summary>
        /// The payroll routes live under /api/SalaryManagement.
        /// </summary>
        async Task IPayrollsServerClient.PostPayrollsAsync(CreatePayrollDto body, CancellationToken cancellationToken)
        {
            try
            {
                using var response =
                    await HttpClient.PostAsJsonAsync("/api/SalaryManagement/Payrolls", body,
                        JsonExtensions.GetDefaultJsonSerializeOptions(), cancellationToken);
                await ProcessResponse(response, HttpMethod.Post, "/api/SalaryManagement/Payrolls");
            }
            catch (ServerRequestException)
            {
                throw;
            }
            catch (Exception exception)
            {
                throw new ServerRequestException(exception, HttpMethod.Post, "/api/SalaryManagement/Payrolls");
            }
        }

        /// <summary>
        /// DELETE on Payrolls/HistoryMode without a body.
        /// </summary>
        async Task IPayrollsServerClient.DeletePayrollsHistoryModeAsync(CancellationToken cancellationToken)
        {
            try
            {
                using var response = await HttpClient.DeleteAsync("/api/SalaryManagement/Payrolls/HistoryMode",
                    cancellationToken);
                await ProcessResponse(response, HttpMethod.Delete, "/api/SalaryManagement/Payrolls/HistoryMode");
            }
            catch (ServerRequestException)
            {
                throw;
            }
            catch (Exception exception)
            {
                throw new ServerRequestException(exception, HttpMethod.Delete,
                    "/api/SalaryManagement/Payrolls/HistoryMode");
            }
        }

        /// <summary>
        /// POST to Payrolls/HistoryMode with StartHistoryModeDto. GET is not used on this route.
        /// </summary>
        async Task IPayrollsServerClient.PostPayrollsHistoryModeAsync(StartHistoryModeDto body, CancellationToken cancellationToken)
        {
            try
            {
                using var response =
                    await HttpClient.PostAsJsonAsync("/api/SalaryManagement/Payrolls/HistoryMode", body,
                        JsonExtensions.GetDefaultJsonSerializeOptions(), cancellationToken);
                await ProcessResponse(response, HttpMethod.Post, "/api/SalaryManagement/Payrolls/HistoryMode");
            }
            catch (ServerRequestException)
            {
                throw;
            }
            catch (Exception exception)
            {
                throw new ServerRequestException(exception, HttpMethod.Post, "/api/SalaryManagement/Payrolls/HistoryMode");
            }
        }

        #endregion

        #region IReorganisationServerClient

        /// <summary>
        /// Lists reorganizable databases, unwrapped from ODataValue.
        /// ISqlServerLoggingServerClient.GetDatabasesAsync has the same name but a different route
        /// and type.
        /// </summary>
        async Task<ReorganizableDatabaseReadDto[]> IReorganisationServerClient.GetDatabasesAsync(CancellationToken cancellationToken)
        {
            try
            {
                using var response =
                    await HttpClient.GetAsync("/api/Reorganisation/Databases", cancellationToken);
                var odataResponse =
                    await ProcessResponse<ODataValue<ReorganizableDatabaseReadDto[]>>(response, HttpMethod.Get,
                        "/api/Reorganisation/Databases");
                return odataResponse.Value;
            }
            catch (ServerRequestException)
            {
                throw;
            }
            catch (Exception exception)
            {
                throw new ServerRequestException(exception, HttpMethod.Get, "/api/Reorganisation/Databases");
            }
        }

        /// <summary>
        /// Reads one database's reorganization details as ReorganizableDatabaseDetailReadDto.
        /// </summary>
        async Task<ReorganizableDatabaseDetailReadDto> IReorganisationServerClient.GetDatabasesByDatabaseNameAsync(string databaseName, CancellationToken cancellationToken)
        {
            var url = UrlFormatter.Begin("/api/Reorganisation/Databases/{databaseName}")
                .ReplaceUrlParameter("{databaseName}", databaseName).Result;
            try
            {
                using var response = await HttpClient.GetAsync(url, cancellationToken);
                return await ProcessResponse<ReorganizableDatabaseDetailReadDto>(response, HttpMethod.Get, url);
            }
            catch (ServerRequestException)
            {
                throw;
            }
            catch (Exception exception)
            {
                throw new ServerRequestException(exception, HttpMethod.Get, url);
            }
        }

        /// <summary>
        /// POST without a body that returns ReorganisationPostedDto.
        /// </summary>
        async Task<ReorganisationPostedDto> IReorganisationServerClient.PostDatabasesByDatabaseNameAsync(string databaseName, CancellationToken cancellationToken)
        {
            var url = UrlFormatter.Begin("/api/Reorganisation/Databases/{databaseName}")
                .ReplaceUrlParameter("{databaseName}", databaseName).Result;
            try
            {
                using var response = await HttpClient.PostAsync(url, null, cancellationToken);
                return await ProcessResponse<ReorganisationPostedDto>(response, HttpMethod.Post, url);
            }
            catch (ServerRequestException)
            {
                throw;
            }
            catch (Exception exception)
            {
                throw new ServerRequestException(exception, HttpMethod.Post, url);
            }
        }

        /// <summary>
        /// Writes the reorganization settings of the database named in the path.
        /// </summary>
        async Task IReorganisationServerClient.PutDatabasesByDatabaseNameAsync(string databaseName, ReorganizableDatabaseWriteDto body, CancellationToken cancellationToken)
        {
            var url = UrlFormatter.Begin("/api/Reorganisation/Databases/{databaseName}")
                .ReplaceUrlParameter("{databaseName}", databaseName).Result;
            try
            {
                using var response = await HttpClient.PutAsJsonAsync(url, body,
                    JsonExtensions.GetDefaultJsonSerializeOptions(), cancellationToken);
                await ProcessResponse(response, HttpMethod.Put, url);
            }
            catch (ServerRequestException)
            {
                throw;
            }
            catch (Exception exception)
            {
                throw new ServerRequestException(exception, HttpMethod.Put, url);
            }
        }

        /// <summary>
        /// POST without a body to Emergency. It returns the same ReorganisationPostedDto type as
        /// the per-database post.
        /// </summary>
        async Task<ReorganisationPostedDto> IReorganisationServerClient.PostEmergencyAsync(CancellationToken cancellationToken)
        {
            try
            {
                using var response = await HttpClient.PostAsync("/api/Reorganisation/Emergency", null,
                    cancellationToken);
                return await ProcessResponse<ReorganisationPostedDto>(response, HttpMethod.Post,
                    "/api/Reorganisation/Emergency");
            }
            catch (ServerRequestException)
            {
                throw;
            }
            catch (Exception exception)
            {
                throw new ServerRequestException(exception, HttpMethod.Post, "/api/Reorganisation/Emergency");
            }
        }

        /// <summary>
        /// PUT without a body to RefreshDatabases. The reply is ignored.
        /// </summary>
        async Task IReorganisationServerClient.PutRefreshDatabasesAsync(CancellationToken cancellationToken)
        {
            try
            {
                using var response = await HttpClient.PutAsync("/api/Reorganisation/RefreshDatabases", null,
                    cancellationToken);
                await ProcessResponse(response, HttpMethod.Put, "/api/Reorganisation/RefreshDatabases");
            }
            catch (ServerRequestException)
            {
                throw;
            }
            catch (Exception exception)
            {
                throw new ServerRequestException(exception, HttpMethod.Put, "/api/Reorganisation/RefreshDatabases");
            }
        }

        #endregion

        #region ISessionLicenceServerClient

        /// <summary>
        /// Writes a COM licence reservation under SessionManagement/SessionInformation.
        /// </summary>
        async Task ISessionLicenceServerClient.PutSessionInformationComLicencesAsync(ComLicenceReservationDto body, CancellationToken cancellationToken)
        {
            try
            {
                using var response =
                    await HttpClient.PutAsJsonAsync("/api/SessionManagement/SessionInformation/ComLicences", body,
                        JsonExtensions.GetDefaultJsonSerializeOptions(), cancellationToken);
                await ProcessResponse(response, HttpMethod.Put, "/api/SessionManagement/SessionInformation/ComLicences");
            }
            catch (ServerRequestException)
            {
                throw;
            }
            catch (Exception exception)
            {
                throw new ServerRequestException(exception, HttpMethod.Put,
                    "/api/SessionManagement/SessionInformation/ComLicences");
            }
        }

        /// <summary>
        /// Reads the session's licences as SessionLicenceReadDto.
        /// </summary>
        async Task<SessionLicenceReadDto> ISessionLicenceServerClient.GetSessionInformationLicencesAsync(CancellationToken cancellationToken)
        {
            try
            {
                using var response = await HttpClient.GetAsync("/api/SessionManagement/SessionInformation/Licences",
                    cancellationToken);
                return await ProcessResponse<SessionLicenceReadDto>(response, HttpMethod.Get,
                    "/api/SessionManagement/SessionInformation/Licences");
            }
            catch (ServerRequestException)
            {
                throw;
            }
            catch (Exception exception)
            {
                throw new ServerRequestException(exception, HttpMethod.Get,
                    "/api/SessionManagement/SessionInformation/Licences");
            }
        }

        #endregion

        #region ISessionManagementServerClient

        /// <summary>
        /// The route lives under /api/SessionInformation, not /api/SessionManagement. The
        /// application key is formatted into the path.
        /// </summary>
        async Task<EffectivePermissionsDto> ISessionManagementServerClient.GetApplicationPermissionsByApplicationKeyAsync(ApplicationKeyDto applicationKey, CancellationToken cancellationToken)
        {
            var url = UrlFormatter.Begin("/api/SessionInformation/ApplicationPermissions/{applicationKey}")
                .ReplaceUrlParameter("{applicationKey}", applicationKey).Result;
            try
            {
                using var response = await HttpClient.GetAsync(url, cancellationToken);
                return await ProcessResponse<EffectivePermissionsDto>(response, HttpMethod.Get, url);
            }
            catch (ServerRequestException)
            {
                throw;
            }
            catch (Exception exception)
            {
                throw new ServerRequestException(exception, HttpMethod.Get, url);
            }
        }

        /// <summary>
        /// Reads one permission of the session by its key, again under /api/SessionInformation.
        /// </summary>
        async Task<SessionPermissionDto> ISessionManagementServerClient.GetPermissionsByPermissionKeyAsync(string permissionKey, CancellationToken cancellationToken)
        {
            var url = UrlFormatter.Begin("/api/SessionInformation/Permissions/{permissionKey}")
                .ReplaceUrlParameter("{permissionKey}", permissionKey).Result;
            try
            {
                using var response = await HttpClient.GetAsync(url, cancellationToken);
                return await ProcessResponse<SessionPermissionDto>(response, HttpMethod.Get, url);
            }
            catch (ServerRequestException)
            {
                throw;
            }
            catch (Exception exception)
            {
                throw new ServerRequestException(exception, HttpMethod.Get, url);
            }
        }

        /// <summary>
        /// Requests an authentication token with AuthenticationTokenRequestDto. The token comes
        /// back in AuthenticationTokenResponseDto.
        /// </summary>
        async Task<AuthenticationTokenResponseDto> ISessionManagementServerClient.PostAuthenticationTokenAsync(AuthenticationTokenRequestDto body, CancellationToken cancellationToken)
        {
            try
            {
                using var response = await HttpClient.PostAsJsonAsync("/api/SessionManagement/AuthenticationToken",
                    body, JsonExtensions.GetDefaultJsonSerializeOptions(), cancellationToken);
                return await ProcessResponse<AuthenticationTokenResponseDto>(response, HttpMethod.Post,
                    "/api/SessionManagement/AuthenticationToken");
            }
            catch (ServerRequestException)
            {
                throw;
            }
            catch (Exception exception)
            {
                throw new ServerRequestException(exception, HttpMethod.Post,
                    "/api/SessionManagement/AuthenticationToken");
            }
        }

        /// <summary>
        /// DELETE on CancelSignOut without a body.
        /// </summary>
        async Task ISessionManagementServerClient.DeleteCancelSignOutAsync(CancellationToken cancellationToken)
        {
            try
            {
                using var response =
                    await HttpClient.DeleteAsync("/api/SessionManagement/CancelSignOut", cancellationToken);
                await ProcessResponse(response, HttpMethod.Delete, "/api/SessionManagement/CancelSignOut");
            }
            catch (ServerRequestException)
            {
                throw;
            }
            catch (Exception exception)
            {
                throw new ServerRequestException(exception, HttpMethod.Delete, "/api/SessionManagement/CancelSignOut");
            }
        }

        /// <summary>
        /// Lists connected users, unwrapped from ODataValue.
        /// </summary>
        async Task<ConnectedUserDto[]> ISessionManagementServerClient.GetConnectedUsersAsync(CancellationToken cancellationToken)
        {
            try
            {
                using var response =
                    await HttpClient.GetAsync("/api/SessionManagement/ConnectedUsers", cancellationToken);
                var odataResponse =
                    await ProcessResponse<ODataValue<ConnectedUserDto[]>>(response, HttpMethod.Get,
                        "/api/SessionManagement/ConnectedUsers");
                return odataResponse.Value;
            }
            catch (ServerRequestException)
            {
                throw;
            }
            catch (Exception exception)
            {
                throw new ServerRequestException(exception, HttpMethod.Get, "/api/SessionManagement/ConnectedUsers");
            }
        }

        /// <summary>
        /// Reads whether a sign-out is queued as QueuedSignOutJobReadDto. A 204 reply gives null.
        /// </summary>
        async Task<QueuedSignOutJobReadDto> ISessionManagementServerClient.GetIsSignOutQueuedAsync(CancellationToken cancellationToken)
        {
            try
            {
                using var response =
                    await HttpClient.GetAsync("/api/SessionManagement/IsSignOutQueued", cancellationToken);
                return await ProcessResponse<QueuedSignOutJobReadDto>(response, HttpMethod.Get,
                    "/api/SessionManagement/IsSignOutQueued");
            }
            catch (ServerRequestException)
            {
                throw;
            }
            catch (Exception exception)
            {
                throw new ServerRequestException(exception, HttpMethod.Get,
                    "/api/SessionManagement/IsSignOutQueued");
            }
        }

        /// <summary>
        /// Posts LogInCredentialsDto and returns the same SignInResponseDto type as the SignIn
        /// variants below.
        /// </summary>
        async Task<SignInResponseDto> ISessionManagementServerClient.PostLogInAsync(LogInCredentialsDto body, CancellationToken cancellationToken)
        {
            try
            {
                using var response = await HttpClient.PostAsJsonAsync("/api/SessionManagement/LogIn", body,
                    JsonExtensions.GetDefaultJsonSerializeOptions(), cancellationToken);
                return await ProcessResponse<SignInResponseDto>(response, HttpMethod.Post,
                    "/api/SessionManagement/LogIn");
            }
            catch (ServerRequestException)
            {
                throw;
            }
            catch (Exception exception)
            {
                throw new ServerRequestException(exception, HttpMethod.Post, "/api/SessionManagement/LogIn");
            }
        }

        /// <summary>
        /// Queues a sign-out with UserSignOutSettingsDto.
        /// </summary>
        async Task ISessionManagementServerClient.PutQueueSignOutAsync(UserSignOutSettingsDto body, CancellationToken cancellationToken)
        {
            try
            {
                using var response = await HttpClient.PutAsJsonAsync("/api/SessionManagement/QueueSignOut", body,
                    JsonExtensions.GetDefaultJsonSerializeOptions(), cancellationToken);
                await ProcessResponse(response, HttpMethod.Put, "/api/SessionManagement/QueueSignOut");
            }
            catch (ServerRequestException)
            {
                throw;
            }
            catch (Exception exception)
            {
                throw new ServerRequestException(exception, HttpMethod.Put, "/api/SessionManagement/QueueSignOut");
            }
        }

        /// <summary>
        /// Reads the session's user information as SessionUserReadDto.
        /// </summary>
        async Task<SessionUserReadDto> ISessionManagementServerClient.GetSessionInformationAsync(CancellationToken cancellationToken)
        {
            try
            {
                using var response =
                    await HttpClient.GetAsync("/api/SessionManagement/SessionInformation", cancellationToken);
                return await ProcessResponse<SessionUserReadDto>(response, HttpMethod.Get,
                    "/api/SessionManagement/SessionInformation");
            }
            catch (ServerRequestException)
            {
                throw;
            }
            catch (Exception exception)
            {
                throw new ServerRequestException(exception, HttpMethod.Get,
                    "/api/SessionManagement/SessionInformation");
            }
        }

        /// <summary>
        /// Updates the session's user information with SessionUserUpdateDto.
        /// </summary>
        async Task ISessionManagementServerClient.PutSessionInformationAsync(SessionUserUpdateDto body, CancellationToken cancellationToken)
        {
            try
            {
                using var response =
                    await HttpClient.PutAsJsonAsync("/api/SessionManagement/SessionInformation", body,
                        JsonExtensions.GetDefaultJsonSerializeOptions(), cancellationToken);
                await ProcessResponse(response, HttpMethod.Put, "/api/SessionManagement/SessionInformation");
            }
            catch (ServerRequestException)
            {
                throw;
            }
            catch (Exception exception)
            {
                throw new ServerRequestException(exception, HttpMethod.Put,
                    "/api/SessionManagement/SessionInformation");
            }
        }

        /// <summary>
        /// The SignInResponseDto is returned unchanged. This class never writes a session id. The
        /// handler only reads one from the session provider, so later requests carry a session only
        /// once it has been recorded there outside this class.
        /// </summary>
        async Task<SignInResponseDto> ISessionManagementServerClient.PostSignInAsync(SignInCredentialsDto body, CancellationToken cancellationToken)
        {
            try
            {
                using var response = await HttpClient.PostAsJsonAsync("/api/SessionManagement/SignIn", body,
                    JsonExtensions.GetDefaultJsonSerializeOptions(), cancellationToken);
                return await ProcessResponse<SignInResponseDto>(response, HttpMethod.Post,
                    "/api/SessionManagement/SignIn");
            }
            catch (ServerRequestException)
            {
                throw;
            }
            catch (Exception exception)
            {
                throw new ServerRequestException(exception, HttpMethod.Post, "/api/SessionManagement/SignIn");
            }
        }

        /// <summary>
        /// Signs in with a previously issued authentication token sent in the body.
        /// </summary>
        async Task<SignInResponseDto> ISessionManagementServerClient.PostSignInAuthenticationTokenAsync(AuthenticationTokenSignInDto body, CancellationToken cancellationToken)
        {
            try
            {
                using var response =
                    await HttpClient.PostAsJsonAsync("/api/SessionManagement/SignIn/AuthenticationToken", body,
                        JsonExtensions.GetDefaultJsonSerializeOptions(), cancellationToken);
                return await ProcessResponse<SignInResponseDto>(response, HttpMethod.Post,
                    "/api/SessionManagement/SignIn/AuthenticationToken");
            }
            catch (ServerRequestException)
            {
                throw;
            }
            catch (Exception exception)
            {
                throw new ServerRequestException(exception, HttpMethod.Post,
                    "/api/SessionManagement/SignIn/AuthenticationToken");
            }
        }

        /// <summary>
        /// Posts WindowsSignInCredentialsDto to SignIn/Negotiate. The handler also has
        /// UseDefaultCredentials set, so the process's own credentials can answer an authentication
        /// challenge on this request.
        /// </summary>
        async Task<SignInResponseDto> ISessionManagementServerClient.PostSignInNegotiateAsync(WindowsSignInCredentialsDto body, CancellationToken cancellationToken)
        {
            try
            {
                using var response =
                    await HttpClient.PostAsJsonAsync("/api/SessionManagement/SignIn/Negotiate", body,
                        JsonExtensions.GetDefaultJsonSerializeOptions(), cancellationToken);
                return await ProcessResponse<SignInResponseDto>(response, HttpMethod.Post,
                    "/api/SessionManagement/SignIn/Negotiate");
            }
            catch (ServerRequestException)
            {
                throw;
            }
            catch (Exception exception)
            {
                throw new ServerRequestException(exception, HttpMethod.Post,
                    "/api/SessionManagement/SignIn/Negotiate");
            }
        }

        /// <summary>
        /// Signs in with UserTagSignInCredentialsDto on the UserTag route.
        /// </summary>
        async Task<SignInResponseDto> ISessionManagementServerClient.PostSignInUserTagAsync(UserTagSignInCredentialsDto body, CancellationToken cancellationToken)
        {
            try
            {
                using var response =
                    await HttpClient.PostAsJsonAsync("/api/SessionManagement/SignIn/UserTag", body,
                        JsonExtensions.GetDefaultJsonSerializeOptions(), cancellationToken);
                return await ProcessResponse<SignInResponseDto>(response, HttpMethod.Post,
                    "/api/SessionManagement/SignIn/UserTag");
            }
            catch (ServerRequestException)
            {
                throw;
            }
            catch (Exception exception)
            {
                throw new ServerRequestException(exception, HttpMethod.Post,
                    "/api/SessionManagement/SignIn/UserTag");
            }
        }

        /// <summary>
        /// DELETE on SignInLock without a body.
        /// </summary>
        async Task ISessionManagementServerClient.DeleteSignInLockAsync(CancellationToken cancellationToken)
        {
            try
            {
                using var response =
                    await HttpClient.DeleteAsync("/api/SessionManagement/SignInLock", cancellationToken);
                await ProcessResponse(response, HttpMethod.Delete, "/api/SessionManagement/SignInLock");
            }
            catch (ServerRequestException)
            {
                throw;
            }
            catch (Exception exception)
            {
                throw new ServerRequestException(exception, HttpMethod.Delete, "/api/SessionManagement/SignInLock");
            }
        }

        /// <summary>
        /// POST without a body to SignOut. The handler still attaches the current session id, so
        /// the request names the session being ended.
        /// </summary>
        async Task ISessionManagementServerClient.PostSignOutAsync(CancellationToken cancellationToken)
        {
            try
            {
                using var response =
                    await HttpClient.PostAsync("/api/SessionManagement/SignOut", null, cancellationToken);
                await ProcessResponse(response, HttpMethod.Post, "/api/SessionManagement/SignOut");
            }
            catch (ServerRequestException)
            {
                throw;
            }
            catch (Exception exception)
            {
                throw new ServerRequestException(exception, HttpMethod.Post, "/api/SessionManagement/SignOut");
            }
        }

        /// <summary>
        /// PUT without a body that signs out the user named in the path.
        /// </summary>
        async Task ISessionManagementServerClient.PutSignOutUserByUserIdentifierAsync(string userIdentifier, CancellationToken cancellationToken)
        {
            var url = UrlFormatter.Begin("/api/SessionManagement/SignOutUser/{userIdentifier}")
                .ReplaceUrlParameter("{userIdentifier}", userIdentifier).Result;
            try
            {
                using var response = await HttpClient.PutAsync(url, null, cancellationToken);
                await ProcessResponse(response, HttpMethod.Put, url);
            }
            catch (ServerRequestException)
            {
                throw;
            }
            catch (Exception exception)
            {
                throw new ServerRequestException(exception, HttpMethod.Put, url);
            }
        }

        /// <summary>
        /// Reads the SQL Server connection data as SqlServerConnectionDto.
        /// </summary>
        async Task<SqlServerConnectionDto> ISessionManagementServerClient.GetSqlServerConnectionAsync(CancellationToken cancellationToken)
        {
            try
            {
                using var response =
                    await HttpClient.GetAsync("/api/SessionManagement/SqlServerConnection", cancellationToken);
                return await ProcessResponse<SqlServerConnectionDto>(response, HttpMethod.Get,
                    "/api/SessionManagement/SqlServerConnection");
            }
            catch (ServerRequestException)
            {
                throw;
            }
            catch (Exception exception)
            {
                throw new ServerRequestException(exception, HttpMethod.Get,
                    "/api/SessionManagement/SqlServerConnection");
            }
        }

        /// <summary>
        /// DELETE on Users/{userIdentifier}/Lock under SessionManagement.
        /// </summary>
        async Task ISessionManagementServerClient.DeleteUsersLockByUserIdentifierAsync(string userIdentifier, CancellationToken cancellationToken)
        {
            var url = UrlFormatter.Begin("/api/SessionManagement/Users/{userIdentifier}/Lock")
                .ReplaceUrlParameter("{userIdentifier}", userIdentifier).Result;
            try
            {
                using var response = await HttpClient.DeleteAsync(url, cancellationToken);
                await ProcessResponse(response, HttpMethod.Delete, url);
            }
            catch (ServerRequestException)
            {
                throw;
            }
            catch (Exception exception)
            {
                throw new ServerRequestException(exception, HttpMethod.Delete, url);
            }
        }

        /// <summary>
        /// Posts credentials for validation only. The result comes back as
        /// CredentialsValidationResponseDto.
        /// </summary>
        async Task<CredentialsValidationResponseDto> ISessionManagementServerClient.PostValidateCredentialsAsync(ValidationCredentialsDto body, CancellationToken cancellationToken)
        {
            try
            {
                using var response =
                    await HttpClient.PostAsJsonAsync("/api/SessionManagement/ValidateCredentials", body,
                        JsonExtensions.GetDefaultJsonSerializeOptions(), cancellationToken);
                return await ProcessResponse<CredentialsValidationResponseDto>(response, HttpMethod.Post,
                    "/api/SessionManagement/ValidateCredentials");
            }
            catch (ServerRequestException)
            {
                throw;
            }
            catch (Exception exception)
            {
                throw new ServerRequestException(exception, HttpMethod.Post,
                    "/api/SessionManagement/ValidateCredentials");
            }
        }

        #endregion

        #region ISetupServerClient

        /// <summary>
        /// Reads setup information from /api/Setup.
        /// </summary>
        async Task<SetupInfoDto> ISetupServerClient.GetSetupAsync(CancellationToken cancellationToken)
        {
            try
            {
                using var response = await HttpClient.GetAsync("/api/Setup", cancellationToken);
                return await ProcessResponse<SetupInfoDto>(response, HttpMethod.Get, "/api/Setup");
            }
            catch (ServerRequestException)
            {
                throw;
            }
            catch (Exception exception)
            {
                throw new ServerRequestException(exception, HttpMethod.Get, "/api/Setup");
            }
        }

        /// <summary>
        /// Downloads the setup file as a stream. The route is passed as a literal, without
        /// UrlFormatter.
        /// </summary>
        async Task<FileStreamResult> ISetupServerClient.GetFileAsync(CancellationToken cancellationToken)
        {
            return await GetFileStreamResultAsync("/api/Setup/File", cancellationToken);
        }

        #endregion

        #region ISqlServerLoggingServerClient

        /// <summary>
        /// Lists logging databases, unwrapped from ODataValue.
        /// </summary>
        async Task<LoggingDatabaseDto[]> ISqlServerLoggingServerClient.GetDatabasesAsync(CancellationToken cancellationToken)
        {
            try
            {
                using var response =
                    await HttpClient.GetAsync("/api/SqlServerLogging/Databases", cancellationToken);
                var odataResponse =
                    await ProcessResponse<ODataValue<LoggingDatabaseDto[]>>(response, HttpMethod.Get,
                        "/api/SqlServerLogging/Databases");
                return odataResponse.Value;
            }
            catch (ServerRequestException)
            {
                throw;
            }
            catch (Exception exception)
            {
                throw new ServerRequestException(exception, HttpMethod.Get, "/api/SqlServerLogging/Databases");
            }
        }

        /// <summary>
        /// Tenant and year database names go into the query string, and the reply is a bare array.
        /// </summary>
        async Task<LoggingDatabaseTableIdentifierDto[]> ISqlServerLoggingServerClient.GetLoggingTableInfosAsync(string tenantDatabaseName, string yearDatabaseName, CancellationToken cancellationToken)
        {
            var url = UrlFormatter.Begin("/api/SqlServerLogging/LoggingTableInfos")
                .TryAddQueryParameter("tenantDatabaseName", tenantDatabaseName)
                .TryAddQueryParameter("yearDatabaseName", yearDatabaseName).Result;
            try
            {
                using var response = await HttpClient.GetAsync(url, cancellationToken);
                return await ProcessResponse<LoggingDatabaseTableIdentifierDto[]>(response, HttpMethod.Get, url);
            }
            catch (ServerRequestException)
            {
                throw;
            }
            catch (Exception exception)
            {
                throw new ServerRequestException(exception, HttpMethod.Get, url);
            }
        }

        /// <summary>
        /// Same query parameters as LoggingTableInfos, but reads LoggingTriggerIdentifierDto items
        /// from the TableInfos route.
        /// </summary>
        async Task<LoggingTriggerIdentifierDto[]> ISqlServerLoggingServerClient.GetTableInfosAsync(string tenantDatabaseName, string yearDatabaseName, CancellationToken cancellationToken)
        {
            var url = UrlFormatter.Begin("/api/SqlServerLogging/TableInfos")
                .TryAddQueryParameter("tenantDatabaseName", tenantDatabaseName)
                .TryAddQueryParameter("yearDatabaseName", yearDatabaseName).Result;
            try
            {
                using var response = await HttpClient.GetAsync(url, cancellationToken);
                return await ProcessResponse<LoggingTriggerIdentifierDto[]>(response, HttpMethod.Get, url);
            }
            catch (ServerRequestException)
            {
                throw;
            }
            catch (Exception exception)
            {
                throw new ServerRequestException(exception, HttpMethod.Get, url);
            }
        }

        /// <summary>
        /// Deletes the trigger for the database and table named in the path.
        /// </summary>
        async Task ISqlServerLoggingServerClient.DeleteTriggerByDatabaseNameAndTableNameAsync(string databaseName, string tableName, CancellationToken cancellationToken)
        {
            var url = UrlFormatter.Begin("/api/SqlServerLogging/Trigger/{databaseName}/{tableName}")
                .ReplaceUrlParameter("{databaseName}", databaseName)
                .ReplaceUrlParameter("{tableName}", tableName).Result;
            try
            {
                using var response = await HttpClient.DeleteAsync(url, cancellationToken);
                await ProcessResponse(response, HttpMethod.Delete, url);
            }
            catch (ServerRequestException)
            {
                throw;
            }
            catch (Exception exception)
            {
                throw new ServerRequestException(exception, HttpMethod.Delete, url);
            }
        }

        /// <summary>
        /// POST without a body on the same route as the delete above. It returns the created
        /// LoggingTriggerIdentifierDto.
        /// </summary>
        async Task<LoggingTriggerIdentifierDto> ISqlServerLoggingServerClient.PostTriggerByDatabaseNameAndTableNameAsync(string databaseName, string tableName, CancellationToken cancellationToken)
        {
            var url = UrlFormatter.Begin("/api/SqlServerLogging/Trigger/{databaseName}/{tableName}")
                .ReplaceUrlParameter("{databaseName}", databaseName)
                .ReplaceUrlParameter("{tableName}", tableName).Result;
            try
            {
                using var response = await HttpClient.PostAsync(url, null, cancellationToken);
                return await ProcessResponse<LoggingTriggerIdentifierDto>(response, HttpMethod.Post, url);
            }
            catch (ServerRequestException)
            {
                throw;
            }
            catch (Exception exception)
            {
                throw new ServerRequestException(exception, HttpMethod.Post, url);
            }
        }

        #endregion

        #region ITenantServerClient

        /// <summary>
        /// application, an ApplicationKeyDto, is added as a query parameter.
        /// </summary>
        async Task<SampleTenantReadDto[]> ITenantServerClient.GetSampleTenantsAsync(ApplicationKeyDto application, CancellationToken cancellationToken)
        {
            var url = UrlFormatter.Begin("/api/SampleTenants")
                .TryAddQueryParameter("application", application).Result;
            try
            {
                using var response = await HttpClient.GetAsync(url, cancellationToken);
                return await ProcessResponse<SampleTenantReadDto[]>(response, HttpMethod.Get, url);
            }
            catch (ServerRequestException)
            {
                throw;
            }
            catch (Exception exception)
            {
                throw new ServerRequestException(exception, HttpMethod.Get, url);
            }
        }

        /// <summary>
        /// Creates sample tenants from the request DTO and reads the creation response.
        /// </summary>
        async Task<SampleTenantsCreatedResponseDto> ITenantServerClient.PostSampleTenantsAsync(SampleTenantCreateRequestDto body, CancellationToken cancellationToken)
        {
            try
            {
                using var response = await HttpClient.PostAsJsonAsync("/api/SampleTenants", body,
                    JsonExtensions.GetDefaultJsonSerializeOptions(), cancellationToken);
                return await ProcessResponse<SampleTenantsCreatedResponseDto>(response, HttpMethod.Post,
                    "/api/SampleTenants");
            }
            catch (ServerRequestException)
            {
                throw;
            }
            catch (Exception exception)
            {
                throw new ServerRequestException(exception, HttpMethod.Post, "/api/SampleTenants");
            }
        }

        /// <summary>
        /// Reads /api/Tenants as a bare array, whereas the cloud services tenant list uses the
        /// ODataValue envelope.
        /// </summary>
        async Task<TenantInformationReadDto[]> ITenantServerClient.GetTenantsAsync(CancellationToken cancellationToken)
        {
            try
            {
                using var response = await HttpClient.GetAsync("/api/Tenants", cancellationToken);
                return await ProcessResponse<TenantInformationReadDto[]>(response, HttpMethod.Get,
                    "/api/Tenants");
            }
            catch (ServerRequestException)
            {
                throw;
            }
            catch (Exception exception)
            {
                throw new ServerRequestException(exception, HttpMethod.Get, "/api/Tenants");
            }
        }

        /// <summary>
        /// Creates a tenant and reads TenantCreatedResponseDto.
        /// </summary>
        async Task<TenantCreatedResponseDto> ITenantServerClient.PostTenantsAsync(TenantCreateRequestDto body, CancellationToken cancellationToken)
        {
            try
            {
                using var response = await HttpClient.PostAsJsonAsync("/api/Tenants", body,
                    JsonExtensions.GetDefaultJsonSerializeOptions(), cancellationToken);
                return await ProcessResponse<TenantCreatedResponseDto>(response, HttpMethod.Post, "/api/Tenants");
            }
            catch (ServerRequestException)
            {
                throw;
            }
            catch (Exception exception)
            {
                throw new ServerRequestException(exception, HttpMethod.Post, "/api/Tenants");
            }
        }

        /// <summary>
        /// The GET routes name the slot databaseName, while DELETE and PUT name it
        /// tenantDatabaseName. Both fill the same position after /api/Tenants/.
        /// </summary>
        async Task<TenantInformationReadDto> ITenantServerClient.GetByDatabaseNameAsync(string databaseName, CancellationToken cancellationToken)
        {
            var url = UrlFormatter.Begin("/api/Tenants/{databaseName}")
                .ReplaceUrlParameter("{databaseName}", databaseName).Result;
            try
            {
                using var response = await HttpClient.GetAsync(url, cancellationToken);
                return await ProcessResponse<TenantInformationReadDto>(response, HttpMethod.Get, url);
            }
            catch (ServerRequestException)
            {
                throw;
            }
            catch (Exception exception)
            {
                throw new ServerRequestException(exception, HttpMethod.Get, url);
            }
        }

        /// <summary>
        /// Reads the tenant's status as TenantStatusResponseDto.
        /// </summary>
        async Task<TenantStatusResponseDto> ITenantServerClient.GetStatusByDatabaseNameAsync(string databaseName, CancellationToken cancellationToken)
        {
            var url = UrlFormatter.Begin("/api/Tenants/{databaseName}/Status")
                .ReplaceUrlParameter("{databaseName}", databaseName).Result;
            try
            {
                using var response = await HttpClient.GetAsync(url, cancellationToken);
                return await ProcessResponse<TenantStatusResponseDto>(response, HttpMethod.Get, url);
            }
            catch (ServerRequestException)
            {
                throw;
            }
            catch (Exception exception)
            {
                throw new ServerRequestException(exception, HttpMethod.Get, url);
            }
        }

        /// <summary>
        /// Deletes the tenant named in the path.
        /// </summary>
        async Task ITenantServerClient.DeleteByTenantDatabaseNameAsync(string tenantDatabaseName, CancellationToken cancellationToken)
        {
            var url = UrlFormatter.Begin("/api/Tenants/{tenantDatabaseName}")
                .ReplaceUrlParameter("{tenantDatabaseName}", tenantDatabaseName).Result;
            try
            {
                using var response = await HttpClient.DeleteAsync(url, cancellationToken);
                await ProcessResponse(response, HttpMethod.Delete, url);
            }
            catch (ServerRequestException)
            {
                throw;
            }
            catch (Exception exception)
            {
                throw new ServerRequestException(exception, HttpMethod.Delete, url);
            }
        }

        /// <summary>
        /// Writes tenant information with TenantInformationWriteDto.
        /// </summary>
        async Task ITenantServerClient.PutByTenantDatabaseNameAsync(string tenantDatabaseName, TenantInformationWriteDto body, CancellationToken cancellationToken)
        {
            var url = UrlFormatter.Begin("/api/Tenants/{tenantDatabaseName}")
                .ReplaceUrlParameter("{tenantDatabaseName}", tenantDatabaseName).Result;
            try
            {
                using var response = await HttpClient.PutAsJsonAsync(url, body,
                    JsonExtensions.GetDefaultJsonSerializeOptions(), cancellationToken);
                await ProcessResponse(response, HttpMethod.Put, url);
            }
            catch (ServerRequestException)
            {
                throw;
            }
            catch (Exception exception)
            {
                throw new ServerRequestException(exception, HttpMethod.Put, url);
            }
        }

        /// <summary>
        /// PUT on the tenant's Couple route with TenantCouplingRequestDto.
        /// </summary>
        async Task ITenantServerClient.PutCoupleByTenantDatabaseNameAsync(string tenantDatabaseName, TenantCouplingRequestDto body, CancellationToken cancellationToken)
        {
            var url = UrlFormatter.Begin("/api/Tenants/{tenantDatabaseName}/Couple")
                .ReplaceUrlParameter("{tenantDatabaseName}", tenantDatabaseName).Result;
            try
            {
                using var response = await HttpClient.PutAsJsonAsync(url, body,
                    JsonExtensions.GetDefaultJsonSerializeOptions(), cancellationToken);
                await ProcessResponse(response, HttpMethod.Put, url);
            }
            catch (ServerRequestException)
            {
                throw;
            }
            catch (Exception exception)
            {
                throw new ServerRequestException(exception, HttpMethod.Put, url);
            }
        }

        /// <summary>
        /// Creates a year for the tenant and returns YearCreatedResponseDto.
        /// </summary>
        async Task<YearCreatedResponseDto> ITenantServerClient.PostYearsByTenantDatabaseNameAsync(string tenantDatabaseName, YearCreateRequestDto body, CancellationToken cancellationToken)
        {
            var url = UrlFormatter.Begin("/api/Tenants/{tenantDatabaseName}/Years")
                .ReplaceUrlParameter("{tenantDatabaseName}", tenantDatabaseName).Result;
            try
            {
                using var response = await HttpClient.PostAsJsonAsync(url, body,
                    JsonExtensions.GetDefaultJsonSerializeOptions(), cancellationToken);
                return await ProcessResponse<YearCreatedResponseDto>(response, HttpMethod.Post, url);
            }
            catch (ServerRequestException)
            {
                throw;
            }
            catch (Exception exception)
            {
                throw new ServerRequestException(exception, HttpMethod.Post, url);
            }
        }

        #endregion

        #region IToolboxServerClient

        /// <summary>
        /// Sends four query parameters, including the bool overrideSettings, plus a multipart file
        /// body with PUT. The reply is read as ToolboxColumnSettingsImportResponseDto.
        /// </summary>
        async Task<ToolboxColumnSettingsImportResponseDto> IToolboxServerClient.PutColumnSettingsImportAsync(string databaseName, string tenantNumber, bool overrideSettings, string userIdentifierAssignments, Stream stream, string fileName, CancellationToken cancellationToken)
        {
            // Each query parameter is added by name, so the order of these calls only affects the
            // order in the query string.
            var url = UrlFormatter.Begin("/api/Toolbox/ColumnSettingsImport")
                .TryAddQueryParameter("databaseName", databaseName)
                .TryAddQueryParameter("tenantNumber", tenantNumber)
                .TryAddQueryParameter("overrideSettings", overrideSettings)
                .TryAddQueryParameter("userIdentifierAssignments", userIdentifierAssignments).Result;
            try
            {
                byte[] hash;
                using (var md5 = MD5.Create())
                {
                    hash = md5.ComputeHash(Encoding.UTF8.GetBytes(fileName + DateTime.Now));
                }

                var multipartContent = new MultipartFormDataContent("--SL" + new Guid(hash) + "SL--");
                multipartContent.Add(new StreamContent(stream), "file", fileName!);
                using var response = await HttpClient.PutAsync(url, multipartContent, cancellationToken);
                return await ProcessResponse<ToolboxColumnSettingsImportResponseDto>(response, HttpMethod.Put, url);
            }
            catch (ServerRequestException)
            {
                throw;
            }
            catch (Exception exception)
            {
                throw new ServerRequestException(exception, HttpMethod.Put, url);
            }
        }

        /// <summary>
        /// Reads the unlock code information as ToolboxUnlockCodeInformationDto.
        /// </summary>
        async Task<ToolboxUnlockCodeInformationDto> IToolboxServerClient.GetEditUnlockCodeAsync(CancellationToken cancellationToken)
        {
            try
            {
                using var response = await HttpClient.GetAsync("/api/Toolbox/EditUnlockCode", cancellationToken);
                return await ProcessResponse<ToolboxUnlockCodeInformationDto>(response, HttpMethod.Get,
                    "/api/Toolbox/EditUnlockCode");
            }
            catch (ServerRequestException)
            {
                throw;
            }
            catch (Exception exception)
            {
                throw new ServerRequestException(exception, HttpMethod.Get, "/api/Toolbox/EditUnlockCode");
            }
        }

        /// <summary>
        /// Writes an unlock code request to the same route as the GET above.
        /// </summary>
        async Task IToolboxServerClient.PutEditUnlockCodeAsync(ToolboxUnlockCodeRequestDto body, CancellationToken cancellationToken)
        {
            try
            {
                using var response =
                    await HttpClient.PutAsJsonAsync("/api/Toolbox/EditUnlockCode", body,
                        JsonExtensions.GetDefaultJsonSerializeOptions(), cancellationToken);
                await ProcessResponse(response, HttpMethod.Put, "/api/Toolbox/EditUnlockCode");
            }
            catch (ServerRequestException)
            {
                throw;
            }
            catch (Exception exception)
            {
                throw new ServerRequestException(exception, HttpMethod.Put, "/api/Toolbox/EditUnlockCode");
            }
        }

        /// <summary>
        /// Deletes the unlock code of the user named in the path.
        /// </summary>
        async Task IToolboxServerClient.DeleteEditUnlockCodeByUserIdentifierAsync(string userIdentifier, CancellationToken cancellationToken)
        {
            var url = UrlFormatter.Begin("/api/Toolbox/EditUnlockCode/{userIdentifier}")
                .ReplaceUrlParameter("{userIdentifier}", userIdentifier).Result;
            try
            {
                using var response = await HttpClient.DeleteAsync(url, cancellationToken);
                await ProcessResponse(response, HttpMethod.Delete, url);
            }
            catch (ServerRequestException)
            {
                throw;
            }
            catch (Exception exception)
            {
                throw new ServerRequestException(exception, HttpMethod.Delete, url);
            }
        }

        /// <summary>
        /// Posts a batch of extra dialogs for the tenant in one request.
        /// </summary>
        async Task IToolboxServerClient.PostExtradialogsByTenantDatabaseNameAsync(string tenantDatabaseName, CreateExtradialogBatchDto body, CancellationToken cancellationToken)
        {
            var url = UrlFormatter.Begin("/api/Toolbox/Extradialogs/{tenantDatabaseName}")
                .ReplaceUrlParameter("{tenantDatabaseName}", tenantDatabaseName).Result;
            try
            {
                using var response = await HttpClient.PostAsJsonAsync(url, body,
                    JsonExtensions.GetDefaultJsonSerializeOptions(), cancellationToken);
                await ProcessResponse(response, HttpMethod.Post, url);
            }
            catch (ServerRequestException)
            {
                throw;
            }
            catch (Exception exception)
            {
                throw new ServerRequestException(exception, HttpMethod.Post, url);
            }
        }

        /// <summary>
        /// PUT without a body for the database named in the path.
        /// </summary>
        async Task IToolboxServerClient.PutExtraFieldsByDatabaseNameAsync(string databaseName, CancellationToken cancellationToken)
        {
            var url = UrlFormatter.Begin("/api/Toolbox/ExtraFields/{databaseName}")
                .ReplaceUrlParameter("{databaseName}", databaseName).Result;
            try
            {
                using var response = await HttpClient.PutAsync(url, null, cancellationToken);
                await ProcessResponse(response, HttpMethod.Put, url);
            }
            catch (ServerRequestException)
            {
                throw;
            }
            catch (Exception exception)
            {
                throw new ServerRequestException(exception, HttpMethod.Put, url);
            }
        }

        /// <summary>
        /// PUT without a body to Tenant/{tenantDatabaseName}/Import.
        /// </summary>
        async Task IToolboxServerClient.PutTenantImportByTenantDatabaseNameAsync(string tenantDatabaseName, CancellationToken cancellationToken)
        {
            var url = UrlFormatter.Begin("/api/Toolbox/Tenant/{tenantDatabaseName}/Import")
                .ReplaceUrlParameter("{tenantDatabaseName}", tenantDatabaseName).Result;
            try
            {
                using var response = await HttpClient.PutAsync(url, null, cancellationToken);
                await ProcessResponse(response, HttpMethod.Put, url);
            }
            catch (ServerRequestException)
            {
                throw;
            }
            catch (Exception exception)
            {
                throw new ServerRequestException(exception, HttpMethod.Put, url);
            }
        }

        /// <summary>
        /// Deletes the user XML of the database named in the path.
        /// </summary>
        async Task IToolboxServerClient.DeleteUserXmlByDatabaseNameAsync(string databaseName, CancellationToken cancellationToken)
        {
            var url = UrlFormatter.Begin("/api/Toolbox/UserXml/{databaseName}")
                .ReplaceUrlParameter("{databaseName}", databaseName).Result;
            try
            {
                using var response = await HttpClient.DeleteAsync(url, cancellationToken);
                await ProcessResponse(response, HttpMethod.Delete, url);
            }
            catch (ServerRequestException)
            {
                throw;
            }
            catch (Exception exception)
            {
                throw new ServerRequestException(exception, HttpMethod.Delete, url);
            }
        }

        #endregion

        #region IUserManagementServerClient

        /// <summary>
        /// Reads the admin user as AdminUserReadDto.
        /// </summary>
        async Task<AdminUserReadDto> IUserManagementServerClient.GetAdminUserAsync(CancellationToken cancellationToken)
        {
            try
            {
                using var response = await HttpClient.GetAsync("/api/UserManagement/AdminUser", cancellationToken);
                return await ProcessResponse<AdminUserReadDto>(response, HttpMethod.Get,
                    "/api/UserManagement/AdminUser");
            }
            catch (ServerRequestException)
            {
                throw;
            }
            catch (Exception exception)
            {
                throw new ServerRequestException(exception, HttpMethod.Get, "/api/UserManagement/AdminUser");
            }
        }

        /// <summary>
        /// Creates the admin user and returns UserCreatedDto.
        /// </summary>
        async Task<UserCreatedDto> IUserManagementServerClient.PostAdminUserAsync(AdminUserCreateDto body, CancellationToken cancellationToken)
        {
            try
            {
                using var response = await HttpClient.PostAsJsonAsync("/api/UserManagement/AdminUser", body,
                    JsonExtensions.GetDefaultJsonSerializeOptions(), cancellationToken);
                return await ProcessResponse<UserCreatedDto>(response, HttpMethod.Post,
                    "/api/UserManagement/AdminUser");
            }
            catch (ServerRequestException)
            {
                throw;
            }
            catch (Exception exception)
            {
                throw new ServerRequestException(exception, HttpMethod.Post, "/api/UserManagement/AdminUser");
            }
        }

        /// <summary>
        /// Changes a password with ChangePasswordDto. Only the status is checked.
        /// </summary>
        async Task IUserManagementServerClient.PutPasswordAsync(ChangePasswordDto body, CancellationToken cancellationToken)
        {
            try
            {
                using var response = await HttpClient.PutAsJsonAsync("/api/UserManagement/Password", body,
                    JsonExtensions.GetDefaultJsonSerializeOptions(), cancellationToken);
                await ProcessResponse(response, HttpMethod.Put, "/api/UserManagement/Password");
            }
            catch (ServerRequestException)
            {
                throw;
            }
            catch (Exception exception)
            {
                throw new ServerRequestException(exception, HttpMethod.Put, "/api/UserManagement/Password");
            }
        }

        /// <summary>
        /// Reads the permissions schema as PermissionSchemaCollectionDto.
        /// </summary>
        async Task<PermissionSchemaCollectionDto> IUserManagementServerClient.GetPermissionsSchemaAsync(CancellationToken cancellationToken)
        {
            try
            {
                using var response =
                    await HttpClient.GetAsync("/api/UserManagement/PermissionsSchema", cancellationToken);
                return await ProcessResponse<PermissionSchemaCollectionDto>(response, HttpMethod.Get,
                    "/api/UserManagement/PermissionsSchema");
            }
            catch (ServerRequestException)
            {
                throw;
            }
            catch (Exception exception)
            {
                throw new ServerRequestException(exception, HttpMethod.Get, "/api/UserManagement/PermissionsSchema");
            }
        }

        /// <summary>
        /// PUT without a body to RecreateAllDatabasePermissions. The reply is ignored.
        /// </summary>
        async Task IUserManagementServerClient.PutRecreateAllDatabasePermissionsAsync(CancellationToken cancellationToken)
        {
            try
            {
                using var response = await HttpClient.PutAsync("/api/UserManagement/RecreateAllDatabasePermissions",
                    null, cancellationToken);
                await ProcessResponse(response, HttpMethod.Put, "/api/UserManagement/RecreateAllDatabasePermissions");
            }
            catch (ServerRequestException)
            {
                throw;
            }
            catch (Exception exception)
            {
                throw new ServerRequestException(exception, HttpMethod.Put,
                    "/api/UserManagement/RecreateAllDatabasePermissions");
            }
        }

        /// <summary>
        /// Reads the role overview, unwrapped from ODataValue.
        /// </summary>
        async Task<RoleOverviewDto[]> IUserManagementServerClient.GetRoleOverviewAsync(CancellationToken cancellationToken)
        {
            try
            {
                using var response =
                    await HttpClient.GetAsync("/api/UserManagement/RoleOverview", cancellationToken);
                var odataResponse =
                    await ProcessResponse<ODataValue<RoleOverviewDto[]>>(response, HttpMethod.Get,
                        "/api/UserManagement/RoleOverview");
                return odataResponse.Value;
            }
            catch (ServerRequestException)
            {
                throw;
            }
            catch (Exception exception)
            {
                throw new ServerRequestException(exception, HttpMethod.Get, "/api/UserManagement/RoleOverview");
            }
        }

        /// <summary>
        /// Creates a role from RoleWriteDto and returns RoleCreatedDto.
        /// </summary>
        async Task<RoleCreatedDto> IUserManagementServerClient.PostRolesAsync(RoleWriteDto body, CancellationToken cancellationToken)
        {
            try
            {
                using var response = await HttpClient.PostAsJsonAsync("/api/UserManagement/Roles", body,
                    JsonExtensions.GetDefaultJsonSerializeOptions(), cancellationToken);
                return await ProcessResponse<RoleCreatedDto>(response, HttpMethod.Post, "/api/UserManagement/Roles");
            }
            catch (ServerRequestException)
            {
                throw;
            }
            catch (Exception exception)
            {
                throw new ServerRequestException(exception, HttpMethod.Post, "/api/UserManagement/Roles");
            }
        }

        /// <summary>
        /// Deletes the role named in the path.
        /// </summary>
        async Task IUserManagementServerClient.DeleteRolesByRoleIdentifierAsync(string roleIdentifier, CancellationToken cancellationToken)
        {
            var url = UrlFormatter.Begin("/api/UserManagement/Roles/{roleIdentifier}")
                .ReplaceUrlParameter("{roleIdentifier}", roleIdentifier).Result;
            try
            {
                using var response = await HttpClient.DeleteAsync(url, cancellationToken);
                await ProcessResponse(response, HttpMethod.Delete, url);
            }
            catch (ServerRequestException)
            {
                throw;
            }
            catch (Exception exception)
            {
                throw new ServerRequestException(exception, HttpMethod.Delete, url);
            }
        }

        /// <summary>
        /// Reads one role as RoleReadDto.
        /// </summary>
        async Task<RoleReadDto> IUserManagementServerClient.GetRolesByRoleIdentifierAsync(string roleIdentifier, CancellationToken cancellationToken)
        {
            var url = UrlFormatter.Begin("/api/UserManagement/Roles/{roleIdentifier}")
                .ReplaceUrlParameter("{roleIdentifier}", roleIdentifier).Result;
            try
            {
                using var response = await HttpClient.GetAsync(url, cancellationToken);
                return await ProcessResponse<RoleReadDto>(response, HttpMethod.Get, url);
            }
            catch (ServerRequestException)
            {
                throw;
            }
            catch (Exception exception)
            {
                throw new ServerRequestException(exception, HttpMethod.Get, url);
            }
        }

        /// <summary>
        /// Writes a role with the same RoleWriteDto type used for creation.
        /// </summary>
        async Task IUserManagementServerClient.PutRolesByRoleIdentifierAsync(string roleIdentifier, RoleWriteDto body, CancellationToken cancellationToken)
        {
            var url = UrlFormatter.Begin("/api/UserManagement/Roles/{roleIdentifier}")
                .ReplaceUrlParameter("{roleIdentifier}", roleIdentifier).Result;
            try
            {
                using var response = await HttpClient.PutAsJsonAsync(url, body,
                    JsonExtensions.GetDefaultJsonSerializeOptions(), cancellationToken);
                await ProcessResponse(response, HttpMethod.Put, url);
            }
            catch (ServerRequestException)
            {
                throw;
            }
            catch (Exception exception)
            {
                throw new ServerRequestException(exception, HttpMethod.Put, url);
            }
        }

        /// <summary>
        /// Copies the role named in the path with RoleCopyDto.
        /// </summary>
        async Task IUserManagementServerClient.PutRolesCopyByRoleIdentifierAsync(string roleIdentifier, RoleCopyDto body, CancellationToken cancellationToken)
        {
            var url = UrlFormatter.Begin("/api/UserManagement/Roles/{roleIdentifier}/Copy")
                .ReplaceUrlParameter("{roleIdentifier}", roleIdentifier).Result;
            try
            {
                using var response = await HttpClient.PutAsJsonAsync(url, body,
                    JsonExtensions.GetDefaultJsonSerializeOptions(), cancellationToken);
                await ProcessResponse(response, HttpMethod.Put, url);
            }
            catch (ServerRequestException)
            {
                throw;
            }
            catch (Exception exception)
            {
                throw new ServerRequestException(exception, HttpMethod.Put, url);
            }
        }

        /// <summary>
        /// Creates a role from an existing user through UserConversionDto.
        /// </summary>
        async Task<RoleCreatedDto> IUserManagementServerClient.PostRolesFromUserAsync(UserConversionDto body, CancellationToken cancellationToken)
        {
            try
            {
                using var response = await HttpClient.PostAsJsonAsync("/api/UserManagement/Roles/FromUser", body,
                    JsonExtensions.GetDefaultJsonSerializeOptions(), cancellationToken);
                return await ProcessResponse<RoleCreatedDto>(response, HttpMethod.Post,
                    "/api/UserManagement/Roles/FromUser");
            }
            catch (ServerRequestException)
            {
                throw;
            }
            catch (Exception exception)
            {
                throw new ServerRequestException(exception, HttpMethod.Post, "/api/UserManagement/Roles/FromUser");
            }
        }

        /// <summary>
        /// Posts a request for the merged permissions of roles and returns
        /// MergedRolesPermissionsDto.
        /// </summary>
        async Task<MergedRolesPermissionsDto> IUserManagementServerClient.PostRolesMergedPermissionsAsync(MergedRolesPermissionsRequestDto body, CancellationToken cancellationToken)
        {
            try
            {
                using var response =
                    await HttpClient.PostAsJsonAsync("/api/UserManagement/Roles/MergedPermissions", body,
                        JsonExtensions.GetDefaultJsonSerializeOptions(), cancellationToken);
                return await ProcessResponse<MergedRolesPermissionsDto>(response, HttpMethod.Post,
                    "/api/UserManagement/Roles/MergedPermissions");
            }
            catch (ServerRequestException)
            {
                throw;
            }
            catch (Exception exception)
            {
                throw new ServerRequestException(exception, HttpMethod.Post,
                    "/api/UserManagement/Roles/MergedPermissions");
            }
        }

        /// <summary>
        /// Reads the general user settings. The explicit implementation separates it from
        /// ILdapServerClient.GetSettingsAsync.
        /// </summary>
        async Task<UserGeneralSettingDto> IUserManagementServerClient.GetSettingsAsync(CancellationToken cancellationToken)
        {
            try
            {
                using var response = await HttpClient.GetAsync("/api/UserManagement/Settings", cancellationToken);
                return await ProcessResponse<UserGeneralSettingDto>(response, HttpMethod.Get,
                    "/api/UserManagement/Settings");
            }
            catch (ServerRequestException)
            {
                throw;
            }
            catch (Exception exception)
            {
                throw new ServerRequestException(exception, HttpMethod.Get, "/api/UserManagement/Settings");
            }
        }

        /// <summary>
        /// Writes the same UserGeneralSettingDto type the GET returns.
        /// </summary>
        async Task IUserManagementServerClient.PutSettingsAsync(UserGeneralSettingDto body, CancellationToken cancellationToken)
        {
            try
            {
                using var response = await HttpClient.PutAsJsonAsync("/api/UserManagement/Settings", body,
                    JsonExtensions.GetDefaultJsonSerializeOptions(), cancellationToken);
                await ProcessResponse(response, HttpMethod.Put, "/api/UserManagement/Settings");
            }
            catch (ServerRequestException)
            {
                throw;
            }
            catch (Exception exception)
            {
                throw new ServerRequestException(exception, HttpMethod.Put, "/api/UserManagement/Settings");
            }
        }

        /// <summary>
        /// Reads the user management summary as UserManagementSummaryDto.
        /// </summary>
        async Task<UserManagementSummaryDto> IUserManagementServerClient.GetSummaryAsync(CancellationToken cancellationToken)
        {
            try
            {
                using var response = await HttpClient.GetAsync("/api/UserManagement/Summary", cancellationToken);
                return await ProcessResponse<UserManagementSummaryDto>(response, HttpMethod.Get,
                    "/api/UserManagement/Summary");
            }
            catch (ServerRequestException)
            {
                throw;
            }
            catch (Exception exception)
            {
                throw new ServerRequestException(exception, HttpMethod.Get, "/api/UserManagement/Summary");
            }
        }

        /// <summary>
        /// Returns the same PermissionSchemaCollectionDto type as GetPermissionsSchemaAsync, but
        /// from the UnrestrictedPermissionsSchema route.
        /// </summary>
        async Task<PermissionSchemaCollectionDto> IUserManagementServerClient.GetUnrestrictedPermissionsSchemaAsync(CancellationToken cancellationToken)
        {
            try
            {
                using var response =
                    await HttpClient.GetAsync("/api/UserManagement/UnrestrictedPermissionsSchema", cancellationToken);
                return await ProcessResponse<PermissionSchemaCollectionDto>(response, HttpMethod.Get,
                    "/api/UserManagement/UnrestrictedPermissionsSchema");
            }
            catch (ServerRequestException)
            {
                throw;
            }
            catch (Exception exception)
            {
                throw new ServerRequestException(exception, HttpMethod.Get,
                    "/api/UserManagement/UnrestrictedPermissionsSchema");
            }
        }

        /// <summary>
        /// Reads the user overview, unwrapped from ODataValue.
        /// </summary>
        async Task<UserOverviewReadDto[]> IUserManagementServerClient.GetUserOverviewAsync(CancellationToken cancellationToken)
        {
            try
            {
                using var response =
                    await HttpClient.GetAsync("/api/UserManagement/UserOverview", cancellationToken);
                var odataResponse =
                    await ProcessResponse<ODataValue<UserOverviewReadDto[]>>(response, HttpMethod.Get,
                        "/api/UserManagement/UserOverview");
                return odataResponse.Value;
            }
            catch (ServerRequestException)
            {
                throw;
            }
            catch (Exception exception)
            {
                throw new ServerRequestException(exception, HttpMethod.Get, "/api/UserManagement/UserOverview");
            }
        }

        /// <summary>
        /// Creates a user from UserWriteDto and returns UserCreatedDto.
        /// </summary>
        async Task<UserCreatedDto> IUserManagementServerClient.PostUsersAsync(UserWriteDto body, CancellationToken cancellationToken)
        {
            try
            {
                using var response = await HttpClient.PostAsJsonAsync("/api/UserManagement/Users", body,
                    JsonExtensions.GetDefaultJsonSerializeOptions(), cancellationToken);
                return await ProcessResponse<UserCreatedDto>(response, HttpMethod.Post, "/api/UserManagement/Users");
            }
            catch (ServerRequestException)
            {
                throw;
            }
            catch (Exception exception)
            {
                throw new ServerRequestException(exception, HttpMethod.Post, "/api/UserManagement/Users");
            }
        }

        /// <summary>
        /// Deletes the user named in the path.
        /// </summary>
        async Task IUserManagementServerClient.DeleteUsersByUserIdentifierAsync(string userIdentifier, CancellationToken cancellationToken)
        {
            var url = UrlFormatter.Begin("/api/UserManagement/Users/{userIdentifier}")
                .ReplaceUrlParameter("{userIdentifier}", userIdentifier).Result;
            try
            {
                using var response = await HttpClient.DeleteAsync(url, cancellationToken);
                await ProcessResponse(response, HttpMethod.Delete, url);
            }
            catch (ServerRequestException)
            {
                throw;
            }
            catch (Exception exception)
            {
                throw new ServerRequestException(exception, HttpMethod.Delete, url);
            }
        }

        /// <summary>
        /// Reads one user as UserReadDto.
        /// </summary>
        async Task<UserReadDto> IUserManagementServerClient.GetUsersByUserIdentifierAsync(string userIdentifier, CancellationToken cancellationToken)
        {
            var url = UrlFormatter.Begin("/api/UserManagement/Users/{userIdentifier}")
                .ReplaceUrlParameter("{userIdentifier}", userIdentifier).Result;
            try
            {
                using var response = await HttpClient.GetAsync(url, cancellationToken);
                return await ProcessResponse<UserReadDto>(response, HttpMethod.Get, url);
            }
            catch (ServerRequestException)
            {
                throw;
            }
            catch (Exception exception)
            {
                throw new ServerRequestException(exception, HttpMethod.Get, url);
            }
        }

        /// <summary>
        /// Writes a user with the same UserWriteDto type used for creation.
        /// </summary>
        async Task IUserManagementServerClient.PutUsersByUserIdentifierAsync(string userIdentifier, UserWriteDto body, CancellationToken cancellationToken)
        {
            var url = UrlFormatter.Begin("/api/UserManagement/Users/{userIdentifier}")
                .ReplaceUrlParameter("{userIdentifier}", userIdentifier).Result;
            try
            {
                using var response = await HttpClient.PutAsJsonAsync(url, body,
                    JsonExtensions.GetDefaultJsonSerializeOptions(), cancellationToken);
                await ProcessResponse(response, HttpMethod.Put, url);
            }
            catch (ServerRequestException)
            {
                throw;
            }
            catch (Exception exception)
            {
                throw new ServerRequestException(exception, HttpMethod.Put, url);
            }
        }

        /// <summary>
        /// Copies the user named in the path with UserCopyDto.
        /// </summary>
        async Task IUserManagementServerClient.PutUsersCopyByUserIdentifierAsync(string userIdentifier, UserCopyDto body, CancellationToken cancellationToken)
        {
            var url = UrlFormatter.Begin("/api/UserManagement/Users/{userIdentifier}/Copy")
                .ReplaceUrlParameter("{userIdentifier}", userIdentifier).Result;
            try
            {
                using var response = await HttpClient.PutAsJsonAsync(url, body,
                    JsonExtensions.GetDefaultJsonSerializeOptions(), cancellationToken);
                await ProcessResponse(response, HttpMethod.Put, url);
            }
            catch (ServerRequestException)
            {
                throw;
            }
            catch (Exception exception)
            {
                throw new ServerRequestException(exception, HttpMethod.Put, url);
            }
        }

        /// <summary>
        /// Creates a user from an existing role through RoleConversionDto.
        /// </summary>
        async Task<UserCreatedDto> IUserManagementServerClient.PostUsersFromRoleAsync(RoleConversionDto body, CancellationToken cancellationToken)
        {
            try
            {
                using var response = await HttpClient.PostAsJsonAsync("/api/UserManagement/Users/FromRole", body,
                    JsonExtensions.GetDefaultJsonSerializeOptions(), cancellationToken);
                return await ProcessResponse<UserCreatedDto>(response, HttpMethod.Post,
                    "/api/UserManagement/Users/FromRole");
            }
            catch (ServerRequestException)
            {
                throw;
            }
            catch (Exception exception)
            {
                throw new ServerRequestException(exception, HttpMethod.Post, "/api/UserManagement/Users/FromRole");
            }
        }

        #endregion

        #region IWebUpdateServerClient

        /// <summary>
        /// Reads web update information from /api/WebUpdate.
        /// </summary>
        async Task<WebUpdateDto> IWebUpdateServerClient.GetWebUpdateAsync(CancellationToken cancellationToken)
        {
            try
            {
                using var response = await HttpClient.GetAsync("/api/WebUpdate", cancellationToken);
                return await ProcessResponse<WebUpdateDto>(response, HttpMethod.Get, "/api/WebUpdate");
            }
            catch (ServerRequestException)
            {
                throw;
            }
            catch (Exception exception)
            {
                throw new ServerRequestException(exception, HttpMethod.Get, "/api/WebUpdate");
            }
        }

        #endregion

        /// <summary>
        /// Public entry point for posting any HttpContent to any route through the same client,
        /// status check and exception wrapping. The caller builds the content, and only the status
        /// of the reply is checked.
        /// </summary>
        public async Task PostContentAsync(string url, HttpContent content, CancellationToken cancellationToken)
        {
            try
            {
                using var response = await HttpClient.PostAsync(url, content, cancellationToken);
                await ProcessResponse(response, HttpMethod.Post, url);
            }
            catch (ServerRequestException)
            {
                throw;
            }
            catch (Exception exception)
            {
                throw new ServerRequestException(exception, HttpMethod.Post, url);
            }
        }

        /// <summary>
        /// The client was created with disposeHandler: true, so disposing it also disposes the
        /// SessionRequestMessageHandler. A second call finds the field null and does nothing.
        /// </summary>
        private void ReleaseClientAndHandler()
        {
            // Disposing a client while another request is still running on it can make that
            // request fail. The failure is then wrapped by that request's own catch.
            _httpClient?.Dispose();
            // Clearing the field makes the next GetHttpClient build a new handler and client.
            _httpClient = null;
        }

        /// <summary>
        /// A 2xx status returns at once. Otherwise the body is tried as ProblemDetails, and the
        /// status-code extension may supply a specific exception. If it returns null, a generic
        /// ServerRequestException is thrown.
        /// </summary>
        private async Task ProcessResponse(HttpResponseMessage response, HttpMethod method, string route)
        {
            if (!response.IsSuccessStatusCode)
            {
                // The error body is read before any exception is built, so ProblemDetails can
                // travel inside the exception.
                var problemDetails = await TryReadProblemDetails(response.Content);
                // CreateDefaultExceptionIfRequired gets the method, route and details, and its
                // null result means no dedicated exception applies.
                var exception = response.StatusCode.CreateDefaultExceptionIfRequired(method, route, problemDetails);
                if (exception != null)
                {
                    throw exception;
                }

                // The message text is the enum name, so 404 gives NotFound. A status without a
                // named member prints as its number, so 499 gives 499.
                throw new ServerRequestException(response.StatusCode, response.StatusCode.ToString(), method, route,
                    problemDetails);
            }
        }

        /// <summary>
        /// Runs the status check first, so deserialization is reached only for a 2xx reply.
        /// </summary>
        private async Task<T> ProcessResponse<T>(HttpResponseMessage response, HttpMethod method, string route)
        {
            // If the status is not a success, this call throws and the generic part below never
            // runs.
            await ProcessResponse(response, method, route);

            // A 204 returns default(T), which is null for classes, arrays and dictionaries and the
            // zero value for structs. Other 2xx replies are read as JSON.
            if (response.StatusCode == System.Net.HttpStatusCode.NoContent)
            {
                return default(T);
            }

            // An empty or malformed body throws here. The calling operation's catch wraps that in
            // ServerRequestException.
            return await response.Content.ReadFromJsonAsync<T>(JsonExtensions.GetDefaultJsonSerializeOptions());
        }

        /// <summary>
        /// Best effort. Any failure while reading or parsing the error body gives null, for example
        /// a plain-text or HTML error page, and the status code then drives the exception alone.
        /// </summary>
        private static async Task<ProblemDetails> TryReadProblemDetails(HttpContent content)
        {
            try
            {
                var result = await content.ReadFromJsonAsync<ProblemDetails>(JsonExtensions.GetDefaultJsonSerializeOptions());
                return result;
            }
            catch
            {
                // The bare catch also swallows cancellation and I/O errors, so an unreadable error
                // body never hides the original status.
                return null;
            }
        }

        /// <summary>
        /// Virtual and protected so a derived client can supply its own HttpClient. Every
        /// HttpClient access in this class goes through it.
        /// </summary>
        protected virtual HttpClient GetHttpClient()
        {
            try
            {
                // The settings are fetched on every call, which means once per request.
                var serverClientSettings = ServerClientSettingsProvider.GetServerClientSettings();
                // Only a changed server address triggers a rebuild. Settings such as UseCookies
                // are applied only when a client is next created.
                if (_httpClient != null && HasHttpClientParametersChanged(serverClientSettings))
                {
                    ReleaseClientAndHandler();
                }

                if (_httpClient == null)
                {
                    // UseDefaultCredentials sends the current user's credentials when the server
                    // answers with an authentication challenge. The proxy is an explicit WebProxy
                    // without an address that bypasses local addresses, rather than the system
                    // default proxy.
                    _sessionRequestMessageHandler = new SessionRequestMessageHandler(this.SessionStorage)
                    {
                        ServerCertificateCustomValidationCallback = CertificateValidator.IsTrusted,
                        UseDefaultCredentials = true,
                        UseCookies = serverClientSettings.UseCookies,
                        Proxy = new System.Net.WebProxy()
                        {
                            BypassProxyOnLocal = true
                        }
                    };

                    // BaseAddress lets the relative routes used throughout this class resolve
                    // against the configured server.
                    _httpClient = new HttpClient(handler: _sessionRequestMessageHandler, disposeHandler: true)
                    {
                        BaseAddress = serverClientSettings.ServerUrl
                    };
                }

                // Subsequent calls return this same instance until the server address changes or
                // Dispose runs.
                return _httpClient;
            }
            catch
            {
                // A failed build releases any cached client, so the next request builds a new one.
                ReleaseClientAndHandler();
                throw;
            }
        }

        /// <summary>
        /// Takes the settings object that GetHttpClient just read.
        /// </summary>
        private bool HasHttpClientParametersChanged(ServerClientSettings serverClientSettings)
        {
            if (_httpClient == null)
                return false;

            // object.Equals compares the Uri instances by value and also handles a null setting.
            // With no cached client, the check above returns false and nothing is rebuilt.
            return !Equals(_httpClient.BaseAddress, serverClientSettings.ServerUrl);
        }

        /// <summary>
/// Führt eine Operation mit einer Timeout-Funktion aus. Wird der Timeout mit dem Timeout-Wert überschritten, wird die Operation abgebrochen und es wird standardmäßig null geliefert.
/// </summary>
/// <typeparam name="T">Ist eine Referenz des Typs des zu liefernden Ergebnises.</typeparam>
/// <param name="operation">Ist die Funktion, die ausgeführt werden soll. Sie muss als Token das CancellationToken entgegennehmen und das entsprechende Ergebnis bzw. bei Timeout null liefert.</param>
/// <param name="timeout">Ist der Timeout-Wert, der nach Zeitablauf die Operation abbricht.</param>
        public static async Task<T> TryWithTimeout<T>(Func<CancellationToken, Task<T>> operation, TimeSpan timeout) where T : class
        {
            // Only ServerRequestException is caught. Exceptions of other types from the operation
            // still reach the caller.
            try
            {
                // The CancellationTokenSource starts its timer when it is constructed, so the
                // timeout counts from this line.
                using var cancellationTokenSource = new CancellationTokenSource(timeout);
                // The operations of this class turn a cancellation into ServerRequestException. A
                // timed-out call to one of them therefore ends in the catch below, just like a
                // server error.
                return await operation(cancellationTokenSource.Token);
            }
            catch (ServerRequestException)
            {
                //Ignore
            }

            // Reached after any swallowed ServerRequestException, so null stands for a timeout as
            // well as a failed request.
            return null;
        }

        
        /// <summary>
        /// A missing Content-Disposition header makes the ?. chain null, and string.Equals(null,
        /// "attachment") is false. Only the attachment type counts, compared ignoring case, so
        /// ATTACHMENT matches and inline does not.
        /// </summary>
        public static bool IsFileStream(HttpResponseMessage responseMessage, out string fileName)
        {
            if (string.Equals(responseMessage.Content.Headers.ContentDisposition?.DispositionType, "attachment",
                    StringComparison.OrdinalIgnoreCase))
            {
                // FileName is taken as the header provides it and may be null even for an
                // attachment.
                fileName = responseMessage.Content.Headers.ContentDisposition.FileName;
                return true;
            }

            fileName = null;
            return false;
        }

        /// <summary>
        /// Downloads a file reply and keeps the response open for streaming. The returned
        /// FileStreamResult holds the response, so disposing it is the holder's job.
        /// </summary>
        public async Task<FileStreamResult> GetFileStreamResultAsync(string url, CancellationToken cancellationToken)
        {
            try
            {
                // Tracks ownership. It stays true on every failure path, so the finally block
                // disposes the response, and it is cleared only when FileStreamResult takes the
                // response over.
                var shouldDispose = true;
                // ResponseHeadersRead returns once the headers arrive and leaves the body unread,
                // so a large file is streamed rather than buffered. This is also why the response
                // is not in a using statement.
                var response =
                    await HttpClient.GetAsync(url, HttpCompletionOption.ResponseHeadersRead, cancellationToken);
                try
                {
                    // A non-success status throws here, and the finally block still disposes the
                    // response.
                    await ProcessResponse(response, HttpMethod.Get, url);
                    // Only an attachment counts as a file. Any other successful reply falls
                    // through to the exception below.
                    if (IsFileStream(response, out string fileName))
                    {
                        // Clearing the flag before constructing the result keeps the finally block
                        // from disposing a response that the result now owns.
                        shouldDispose = false;
                        return new FileStreamResult(response, fileName);
                    }

                    // A successful reply that is not an attachment is treated as an error. The
                    // ArgumentException is wrapped directly in ServerRequestException, which the
                    // outer catch rethrows unchanged.
                    throw new ServerRequestException(new ArgumentException("Erwarte FileStream"), HttpMethod.Get, url);
                }
                finally
                {
                    // Runs on both the return path and the throw path, and disposes only responses
                    // that were not handed over.
                    if (shouldDispose)
                    {
                        response.Dispose();
                    }
                }
            }
            catch (ServerRequestException)
            {
                throw;
            }
            catch (Exception exception)
            {
                throw new ServerRequestException(exception, HttpMethod.Get, url);
            }
        }

        /// <summary>
        /// Public constant. Its lowercased form is the Authorization scheme, so session id s1 gives
        /// the header Authorization: sessionid s1.
        /// </summary>
        public const string SessionIdHeaderKey = "SessionId";
        /// <summary>
        /// Created lazily and shared by all requests of this instance until the server address
        /// changes or Dispose runs.
        /// </summary>
        private HttpClient _httpClient;
        /// <summary>
        /// Kept next to the client and disposed together with it through disposeHandler.
        /// </summary>
        private SessionRequestMessageHandler _sessionRequestMessageHandler;


        /// <summary>
        /// An HttpClientHandler that adds the session header before each send. It is built by
        /// GetHttpClient together with the client.
        /// </summary>
        private sealed class SessionRequestMessageHandler : HttpClientHandler
        {
            /// <summary>
            /// The provider is stored, not asked here, so the session id is read only at send time.
            /// </summary>
            public SessionRequestMessageHandler(IServerClientSessionProvider sessionProvider)
            {
                SessionProvider = sessionProvider;
            }

            private IServerClientSessionProvider SessionProvider { get; }

            /// <inheritdoc />
            protected override Task<HttpResponseMessage> SendAsync(HttpRequestMessage request,
                CancellationToken cancellationToken)
            {
                // The session id is fetched per request, so a new value from the provider affects
                // the next request without a rebuilt client.
                var sessionId = SessionProvider.GetSessionId();

                // A null, empty or whitespace id adds no header, and the request goes out without
                // session authorization.
                if (!string.IsNullOrWhiteSpace(sessionId))
                {
                    // Assigning the header replaces any Authorization value the request already
                    // carried.
                    request.Headers.Authorization =
                        new AuthenticationHeaderValue(SessionIdHeaderKey.ToLower(), sessionId);
                }

                // The base handler then applies the certificate callback, credentials, cookies and
                // proxy configured in GetHttpClient.
                return base.SendAsync(request, cancellationToken);
            }
        }
    }
}

using WelreVo.NetStandard20.Clients;
using WelreVo.NetStandard20.Enums;
using WelreVo.NetStandard20.Messages;
using WelreVo.NetStandard20.Models;
using WelreVo.NetStandard20.Utilities;

using System;
using System.Collections.Generic;
using System.Diagnostics;
using System.IO;
using System.Linq;
using System.Net;
using System.Net.Http;
using System.Net.Http.Headers;
using System.Text;
using System.Text.Json;
using System.Text.Json.Serialization;
using System.Threading;
using System.Threading.Tasks;
using System.Web;
using Polly;

namespace WelreVo.NetStandard20
{
    public class PelmeLia
    {
        public const string SdkVersion = "2024.28.1";

        #region For sync

        /// <summary>
        /// For Stateless client only
        /// </summary>
        private OutboundSyncFlow OutboundSync { get; set; }

        /// <summary>
        /// For Stateless client only
        /// </summary>
        private InboundSyncFlow InboundSync { get; set; }

        #endregion

        #region API names space

        /// <summary>
        /// Reference for Observability space, which contains all operational Observability available on connector API endpoint
        /// </summary>
        public ObservabilityClient Observability { get; set; }

        /// <summary>
        /// Reference for Admin space, which contains all administrative Sync operationals available on connector API endpoint
        /// </summary>
        public AdminClient AdminSync { get; set; }

        /// <summary>
        /// Reference for Sync space, which contains all Sync operationals
        /// </summary>
        public SyncClient Sync { get; set; }

        /// <summary>
        /// Reference for Account space, which contains all Account business operationals available on connector API endpoint 
        /// </summary>
        public AccountClient Account { get; set; }

        #endregion

        #region Private and Protected properties

        private readonly string _apiUrl;
        private readonly string _provisionAccountUrl;
        private readonly HttpClient _client;
        private readonly HttpClient _uploadFileClient;
        private readonly HttpClient _provisionAccountClient;
        private readonly SemaphoreSlim _provisionAccountLock = new SemaphoreSlim(1, 1);
        private readonly JsonSerializerOptions _options;
        private string _appName;
        private string _bearerToken;
        private string _sageOnboardingToken;
        private static PelmeLia _pelmeLiaInstance;
        private SynchronisationContext _synchronisationContext;
        private SynchronisationContext _oldSynchronisationContext;
        public event Action<string> OnTokenExpired;

        #endregion

        #region Constructor

        private PelmeLia(string url, HttpClientHandler clientHandler, SynchronisationContext synchronisationContext = null, string provisionAccountUrl=null, bool isOld=false)
        {
            // One handler is shared by all three HttpClients. Disposing any one of them would
            // dispose the handler used by the others.
            var handler = clientHandler ?? new HttpClientHandler();
            // This sets GZip decompression on the handler the caller passed in as well, changing
            // the caller's handler.
            handler.AutomaticDecompression = DecompressionMethods.GZip;
            _client = new HttpClient(handler);
            _uploadFileClient = new HttpClient(handler);
            _provisionAccountClient = new HttpClient(handler);
            _apiUrl = url;
            if (!string.IsNullOrEmpty(provisionAccountUrl)) 
                _provisionAccountUrl = provisionAccountUrl;
            // The sync flows and their event wiring exist only when a context is supplied. Without
            // one, the stateful and stateless sync methods fail on their context checks.
            if (synchronisationContext != null)
            {
                // With isOld the context goes to _oldSynchronisationContext, which the sync
                // methods never check, so they still throw "not set".
                if (isOld)
                   _oldSynchronisationContext = synchronisationContext;
                else _synchronisationContext = synchronisationContext;

                OutboundSync = new OutboundSyncFlow(synchronisationContext, this);
                OutboundSync.OnSyncStatusChanged += OnCurrentSyncStatusChanged;
                OutboundSync.OnErrorOccured += OnToNetworkErrorOccured;
                InboundSync = new InboundSyncFlow(synchronisationContext, this);
                InboundSync.OnDataReceived += OnFromNetworkDataReceived;
                InboundSync.OnErrorOccured += OnFromNetworkErrorOccured;
                InboundSync.OnUpdatedTimeStamp += OnUpdateTimeStamp;
                // This handler logs the token-expired message.
                OnTokenExpired += PelmeLia_OnTokenExpired;
            }
            Sync = new SyncClient(this);
            AdminSync = new AdminClient(this);
            Account = new AccountClient(this);
            Observability = new ObservabilityClient(this);
            _options = new JsonSerializerOptions
            {
                PropertyNameCaseInsensitive = true,
                DefaultIgnoreCondition = JsonIgnoreCondition.WhenWritingNull
            };
        }
        #endregion

        #region For set up context with correct environment

        /// <summary>
        /// Set up Synchronization context for enviroment, Client type Clients type(stateless, sateful) and the credentials
        /// </summary>
        /// <param name="synchronisationContext"></param>
        /// <returns></returns>
        public static PelmeLia SetSyncContext(SynchronisationContext synchronisationContext = null,
            HttpClientHandler clientHandler = null)
        {
            
            LogUtility.InformationLog("Started setting up Synchronization context");
            
            // Only one context-bound instance can ever be created per process. A second call
            // throws even if it names a different environment.
            if (_pelmeLiaInstance == null)
            {
                // Every known environment builds the same object, so the name only gates which
                // values are accepted. A null context or connection ends in the default case and
                // throws.
                switch (synchronisationContext?.Connection?.Environment)
                {
                    case "local":
                        LogUtility.InformationLog("Setting Synchronization context for local environment");
                        return _pelmeLiaInstance = new PelmeLia(synchronisationContext?.Connection?.Url, clientHandler, synchronisationContext);
                    case "dev":
                        LogUtility.InformationLog("Setting Synchronization context for dev environment");
                        return _pelmeLiaInstance = new PelmeLia(synchronisationContext?.Connection?.Url, clientHandler, synchronisationContext);
                    case "qa":
                        LogUtility.InformationLog("Setting Synchronization context for qa environment");
                        return _pelmeLiaInstance = new PelmeLia(synchronisationContext?.Connection?.Url, clientHandler, synchronisationContext);
                    case "sbx":
                        LogUtility.InformationLog("Setting Synchronization context for sbx environment");
                        return _pelmeLiaInstance = new PelmeLia(synchronisationContext?.Connection?.Url, clientHandler, synchronisationContext);
                    case "int":
                        LogUtility.InformationLog("Setting Synchronization context for int environment");
                        return _pelmeLiaInstance = new PelmeLia(synchronisationContext?.Connection?.Url, clientHandler, synchronisationContext);
                    case "prd":
                        LogUtility.InformationLog("Setting Synchronization context for prd environment");
                        return _pelmeLiaInstance = new PelmeLia(synchronisationContext?.Connection?.Url, clientHandler, synchronisationContext);
                    default:
                        throw new InvalidOperationException("Unknown environment: " + synchronisationContext?.Connection?.Environment);
                }
            }
            throw new InvalidOperationException("Client already exists, not able to create another client");
        }

        /// <summary>
        /// Set environment using to appropriate base url for communication
        /// </summary>
        public static PelmeLia WithEnvironment(string env, string url, HttpClientHandler clientHandler = null, string provisionAccountUrl=null)
        {
            // Each accepted name takes the same path; the url argument alone decides the endpoint.
            switch (env)
            {
                case "local":
                    return new PelmeLia(url, clientHandler, null, provisionAccountUrl, isOld: true);
                case "dev":
                    return new PelmeLia(url, clientHandler, null, provisionAccountUrl, isOld: true);
                case "qa":
                    return new PelmeLia(url, clientHandler, null, provisionAccountUrl, isOld: true);
                case "sbx":
                    return new PelmeLia(url, clientHandler, null, provisionAccountUrl, isOld: true);
                case "int":
                    return new PelmeLia(url, clientHandler, null, provisionAccountUrl, isOld: true);
                case "prd":
                    return new PelmeLia(url, clientHandler, null, provisionAccountUrl, isOld: true);
                default:
                    throw new InvalidOperationException("Unknown environment: " + env);
            }
        }

        /// <summary>
        /// Set application name which will be attached with each request to connector API.
        /// </summary>
        public PelmeLia WithAppName(string name)
        {
            _appName = name;
            return this;
        }

        /// <summary>
        /// Set environment using custom base url
        /// </summary>
        public static PelmeLia WithCustomEnvironment(string url, HttpClientHandler clientHandler = null)
        {
            // No context and no provisioning URL are set here, so the sync methods and
            // provisioning cannot be used on this instance.
            return new PelmeLia(url, clientHandler);
        }

        /// <summary>
        /// Use this to pass bear token into the request
        /// </summary>
        public PelmeLia WithBearerToken(string token)
        {
            _bearerToken = token;
            return this;
        }

        /// <summary>
        /// Use this if your bearer token are part of Onboarding process
        /// </summary>
        public PelmeLia WithOnboardingToken(OnboardingTokenDetails request)
        {
            // The stored onboarding token is not attached by Request, which sends only
            // _bearerToken.
            _sageOnboardingToken = request.OnboardingToken;
            return this;
        }

        #endregion

        #region For normal requests

        /// <summary>
        /// For file upload request from client direct to storage
        /// </summary>
        public async Task<bool> Request(HttpMethod method, string path, StreamContent fileStream)
        {
            var request = new HttpRequestMessage
            {
                Method = method
            };

            request.Headers.Add("SdkName", "DotNet");
            request.Headers.Add("SdkVersion", SdkVersion);
            request.Headers.Add("MachineName", Environment.MachineName);

            if (_appName != null)
                request.Headers.Add("ApplicationName", _appName);
            // This header is needed for blob storage uploads made directly to a storage URL.
            request.Headers.Add("x-ms-blob-type", "BlockBlob");
            // path must be an absolute URI, because new Uri(path) throws on a relative one.
            request.RequestUri = new Uri(path);
            request.Content = fileStream;
            // HttpClient only allows Timeout to be changed before its first request, so it is
            // assigned only while it still differs.
            if (_uploadFileClient.Timeout != TimeSpan.FromMinutes(30))
                _uploadFileClient.Timeout = TimeSpan.FromMinutes(30);
            using (var response = await _uploadFileClient.SendAsync(request))
            {
                // Only 201 Created counts as success. Every other status, including other 2xx
                // codes, returns false.
                if (response.StatusCode == HttpStatusCode.Created)
                    return true;
                else return false;
            }
        }

        /// <summary>
        /// For account provisioning request
        /// </summary>
        public async Task<PelmeLiaResponse<ProvisionAccountResponseModel>> AccountProvisioningRequest(HttpMethod method, string path, ProvisionAccountModel payload, string idempotencyKey, string rawToken)
        {
            var stopwatch = Stopwatch.StartNew();
            // Default headers are cleared and reset on every call because this client is shared. A
            // token or idempotency key from an earlier call would otherwise leak into this
            // request.
            HttpResponseMessage response;
            await _provisionAccountLock.WaitAsync();
            try
            {
                _provisionAccountClient.DefaultRequestHeaders.Clear();
                _provisionAccountClient.DefaultRequestHeaders.Authorization = new AuthenticationHeaderValue("Bearer", rawToken);
                _provisionAccountClient.DefaultRequestHeaders.Add("X-Idempotency-Key", idempotencyKey);
                // The payload is serialised with Newtonsoft.Json, but the response is read back with
                // System.Text.Json and _options, so attribute naming must suit both libraries.
                var content = new StringContent(Newtonsoft.Json.JsonConvert.SerializeObject(payload), Encoding.UTF8, "application/json");
                response = await AccountRequestRetry(_provisionAccountClient, content, _provisionAccountUrl + path);
            }
            finally
            {
                _provisionAccountLock.Release();
            }
            var result = new PelmeLiaResponse<ProvisionAccountResponseModel>()
            {
                Success = response.IsSuccessStatusCode,
                Status = response.StatusCode,
            };
            if (response.Headers.TryGetValues("Server-Duration", out var list))
            {
                if (int.TryParse(list.FirstOrDefault(), out int dur))
                {
                    result.ServerDuration = dur;
                }
            }
            if (result.Success)
            {
                // ProvisionAccountResponseModel is never byte[], so the deserialising branch below
                // is the one that always runs.
                if (typeof(ProvisionAccountResponseModel) == typeof(byte[]))
                {
                    result.FileData = await response.Content.ReadAsByteArrayAsync();
                }
                else
                {
                    using (var stream = await response.Content.ReadAsStreamAsync())
                        result.Value = await JsonSerializer.DeserializeAsync<ProvisionAccountResponseModel>(stream, _options);
                }

            }
            else
            {
                string errorContent = await response.Content.ReadAsStringAsync();
                if (!string.IsNullOrEmpty(errorContent))
                {
                    try
                    {
                        // A body that is not the expected error shape is swallowed. The generic
                        // ErrorResult below still carries the raw text.
                        result.ApiError = JsonSerializer.Deserialize<SageApiErroredModel<Error>>(errorContent, _options);
                        var xx = result.ApiError;
                    }
                    catch { }
                }

                // This checks Error, not ApiError, so the generic ErrorResult is filled in even
                // when the ApiError parse succeeded.
                if (result.Error == null)
                {
                    result.Error = new ErrorResult
                    {
                        Title = $"{(int)response.StatusCode} {response.StatusCode}",
                        Status = (int)response.StatusCode,
                        Content = errorContent
                    };
                }
            }
            stopwatch.Stop();
            result.TotalRoundtrip = stopwatch.ElapsedMilliseconds;
            return result;
        }

        /// <summary>
        /// For normal request 
        /// </summary>
        public async Task<PelmeLiaResponse<T>> Request<T>(HttpMethod method, string path, Dictionary<string, object> query, object body, string filename, string traceparent = null, string tracestate = null, string idempotencyKey = null, bool isAccountProvisionRequest = false) where T : class
        {
            var stopwatch = Stopwatch.StartNew();
            var request = new HttpRequestMessage
            {
                Method = method,
            };

            request.Headers.Add("Accept", "application/vnd.api+json");
            request.Headers.Add("SdkName", "DotNet");
            request.Headers.Add("SDKVersion", SdkVersion);
            request.Headers.Add("MachineName", Environment.MachineName);

            if (_appName != null)
                request.Headers.Add("ApplicationName", _appName);
            if (traceparent != null)
                request.Headers.Add("Traceparent", traceparent);

            if (tracestate != null)
                request.Headers.Add("Tracestate", tracestate);

            if (idempotencyKey != null)
                request.Headers.Add("Idempotency-Key", idempotencyKey);

            // A whitespace-only token is treated as absent, and no Authorization header is sent.
            if (!string.IsNullOrWhiteSpace(_bearerToken))
            {
                request.Headers.Add("Authorization", "Bearer " + _bearerToken);
            }

            // Path replaces any path already in _apiUrl, so the base URL contributes only scheme,
            // host and port.
            var uriBuilder = new UriBuilder(_apiUrl)
            {
                Path = path,
            };
            var stringBuilder = new StringBuilder();
            var i = 0;
            if (query != null)
                foreach (var keyValuePair in query)
                {
                    // Every pair except the last gets a trailing "&". If the last value is null,
                    // the query ends in a stray "&". For example, {a=1, b=null} gives "a=1&".
                    if (query.Count - 1 == i && keyValuePair.Value != null)
                    {
                        // Only values are URL-encoded; keys are appended as given.
                        stringBuilder.Append(keyValuePair.Key + "=" + HttpUtility.UrlEncode(keyValuePair.Value.ToString()));
                    }
                    else if (keyValuePair.Value != null)
                    {
                        stringBuilder.Append(keyValuePair.Key + "=" + HttpUtility.UrlEncode(keyValuePair.Value.ToString()) + "&");
                    }
                    i++;
                }
            uriBuilder.Query = stringBuilder.ToString();
            request.RequestUri = uriBuilder.Uri;
            // Outgoing bodies use camelCase names and enums written as strings. Responses are read
            // with _options, which only relaxes name casing.
            var serializeOptions = new JsonSerializerOptions
            {
                PropertyNameCaseInsensitive = true,
                PropertyNamingPolicy = JsonNamingPolicy.CamelCase,
                DefaultIgnoreCondition = JsonIgnoreCondition.WhenWritingNull,
                NumberHandling = JsonNumberHandling.AllowReadingFromString,
                IgnoreReadOnlyFields = true,
                IgnoreReadOnlyProperties = true,
                Converters = { new JsonStringEnumConverter(JsonNamingPolicy.CamelCase, allowIntegerValues: true) }
            };
            // A body takes precedence over a file; the file is attached only when body is null.
            if (body != null)
            {
                string jsonString = JsonSerializer.Serialize(body, serializeOptions);
                request.Content = new StringContent(jsonString, Encoding.UTF8, "application/vnd.api+json");
            }
            else if (filename != null)
            {
                // The whole file is read into memory before sending.
                var data = new ByteArrayContent(File.ReadAllBytes(filename));
                var content = new MultipartFormDataContent(Guid.NewGuid().ToString());
                content.Add(data, "file", Path.GetFileName(filename));
                request.Content = content;
            }
            // Each attempt, including retries, sends a fresh copy of this request message.
            using (var response = await RequestWithRetry(_client, request))
            {
                var result = new PelmeLiaResponse<T>
                {
                    Success = response.IsSuccessStatusCode,
                    Status = response.StatusCode,
                };
                if (response.Headers.TryGetValues("Server-Duration", out var list))
                {
                    if (int.TryParse(list.FirstOrDefault(), out int dur))
                    {
                        result.ServerDuration = dur;
                    }
                }
                if (result.Success)
                {
                    // Passing T as byte[] returns the raw payload in FileData instead of JSON in
                    // Value.
                    if (typeof(T) == typeof(byte[]))
                    {
                        result.FileData = await response.Content.ReadAsByteArrayAsync();
                    }
                    else
                    {
                        using (var stream = await response.Content.ReadAsStreamAsync())
                            result.Value = await JsonSerializer.DeserializeAsync<T>(stream, _options);
                    }

                }
                else
                {
                    string errorContent = await response.Content.ReadAsStringAsync();
                    if (!string.IsNullOrEmpty(errorContent))
                    {
                        try
                        {
                            result.ApiError = JsonSerializer.Deserialize<SageApiErroredModel<Error>>(errorContent, _options);
                            var xx = result.ApiError;
                        }
                        catch { }
                    }
                    
                    if (result.Error == null)
                    {
                        result.Error = new ErrorResult
                        {
                            Title = $"{(int)response.StatusCode} {response.StatusCode}",
                            Status = (int)response.StatusCode,
                            Content = errorContent
                        };
                    }
                }
                stopwatch.Stop();
                result.TotalRoundtrip = stopwatch.ElapsedMilliseconds;
                return result;
            }
        }

        #endregion

        #region Network request wrapper by using Polly package {retry policy support}

        //supported error codes under retry policy
        //401: Unauthorized raises the token expired event before retrying.
        //503: ServiceUnavailable normally costs by either a timeout(intermittent) or high server load.
        //500: InternalServerError normally results because of an unexpected error(unhandled exception) in the server processing the request.
        //502: BadGateway normally occurs because of a persistent unhandled exception thrown by an external service invoked by the server.
        //504: GatewayTimeout normally occurs because of a HTTP timeout in an external service invoked by the server
        /// <summary>
        /// For normal requests, to authenticate request
        /// </summary>
        public async Task<HttpResponseMessage> RequestWithRetry(HttpClient client, HttpRequestMessage request, int maxRetryAttempts = 5, int delay = 30)
        {
            // Retries 500 through 504 and 401, five times with a fixed five-second pause, so a
            // persistent failure costs about 25 seconds before the last response is returned. The
            // maxRetryAttempts, delay and client parameters are not read here; every attempt goes
            // through _client.
            var contentBytes = request.Content == null ? null : await request.Content.ReadAsByteArrayAsync();
            return await Policy.HandleResult<HttpResponseMessage>(r => ((int)r.StatusCode >= 500 && (int)r.StatusCode <= 504) || r.StatusCode == HttpStatusCode.Unauthorized)
            .WaitAndRetryAsync(5,
                retryAttempt => TimeSpan.FromSeconds(5), (r, timeSpan, context) =>
                {
                    // A 401 raises OnTokenExpired before the next attempt, so a subscriber can
                    // refresh credentials in time for the retry. If no handler refreshes them, all
                    // five retries are still made.
                    if (r.Result.StatusCode == System.Net.HttpStatusCode.Unauthorized)
                    {
                        if (OnTokenExpired != null)
                        {
                           OnTokenExpired("Your token is expired");
                        }
                    }                    
                })
            .ExecuteAsync(() => _client.SendAsync(CloneRequest(request, contentBytes)));
        }

        private static HttpRequestMessage CloneRequest(HttpRequestMessage request, byte[] contentBytes)
        {
            var clone = new HttpRequestMessage(request.Method, request.RequestUri) { Version = request.Version };
            foreach (var header in request.Headers)
                clone.Headers.TryAddWithoutValidation(header.Key, header.Value);
            if (contentBytes != null)
            {
                clone.Content = new ByteArrayContent(contentBytes);
                foreach (var header in request.Content.Headers)
                    clone.Content.Headers.TryAddWithoutValidation(header.Key, header.Value);
            }
            return clone;
        }

        /// <summary>
        /// For account provisioning request, to post account provisioning and handle intermediate state
        /// </summary>
        public async Task<HttpResponseMessage> AccountRequestRetry(HttpClient client, StringContent content, string path, int maxRetryAttempts = 5, int delay = 30)
        {
            // This placeholder response is returned only if the loop breaks, and the loop breaks
            // only after assigning the 201 response to it.
            HttpResponseMessage result = new HttpResponseMessage();
            // Polls with exponential backoff while the service answers 202 Accepted. The loop ends
            // only on 201 Created or an exception.
            var backoff = new ExponentialBackoff(15, 500, 4000);
            var body = await content.ReadAsStringAsync();

            while (true)
            {
                // Each poll posts a fresh copy of the content, because HttpClient may dispose the
                // content it has sent.
                var response = await client.PostAsync(path, new StringContent(body, Encoding.UTF8, content.Headers.ContentType.MediaType));
                // Any non-success status throws here, so the else branch below is reached only by
                // 2xx codes other than 201 and 202.
                response.EnsureSuccessStatusCode();
                if (response.StatusCode == HttpStatusCode.Created)
                {
                    result = response;
                    break;
                }
                else if (response.StatusCode == HttpStatusCode.Accepted)
                {
                    await backoff.Delay();
                }
                else
                {
                    throw new HttpRequestException($"Unexpected status code of {response.StatusCode}.");
                }
            }

            return result;
        }
        #endregion

        #region Traceability

        /// <summary>
        /// Fetch the log messages appended by the SDK
        /// </summary>
        public async Task<string> GetLogs()
        {
            // Runs synchronously despite being async; the Task is already completed when it is
            // returned.
            return LogUtility.GetLogs();
        }

        /// <summary>
        /// Clear log messages appended by the SDK
        /// </summary>
        public async Task ClearLogs()
        {
            LogUtility.DeleteLogs();
        }

        #endregion

        #region For synchronize methods for stateful client

        /// <summary>
        /// Only for stateless client to start createing syn process
        /// </summary>
        /// <param name="cancelRunningOne"> If it is true then new request will cancel the current sync process and create a new one;
        /// If it is false and current sync process is running then it will return running sync details </param>
        public async Task<PelmeLiaResponse<SyncResponseMessage>> StartSynchronization(bool cancelRunningOne = false)
        {
            LogUtility.InformationLog("Started to create empty sync process");
            // The check is on _synchronisationContext, so instances made by WithEnvironment always
            // throw here.
            if (_synchronisationContext == null)
            {
                throw new InvalidOperationException("The synchronization context is not set");
            }
            return await OutboundSync.Start(cancelRunningOne);
        }

        /// <summary>
        /// For Sage Request data from the non-sage system. 
        /// The SDK provides mechanism to handle large transaction sizes.
        /// If the request data size is > 20MB then after exceeding the 20MB limit data will push into provided empty sync process. 
        /// The caller must call the Push method to stop the SDK from accepting further append requests and to send to force all buffered records to Sage.
        /// If the request data size is <= 20MB then SDK will create an temp sync process and push that data into it. 
        /// The data will be pushed to new process created by SDK and it won’t impact the empty sync proces you have created.
        /// </summary>
        public async Task<(bool, Dictionary<string, HashSet<string>>)> AppendData(BatchSyncModel data)
        {
            if (_synchronisationContext == null)
            {
                LogUtility.InformationLog("Exception : The synchronisation context is not set");
                throw new InvalidOperationException("The synchronisation context is not set");
            }

            return await OutboundSync.AppendData(data);
        }

        /// <summary>
        /// Appends a list of non-sage transactions to a sync process for processing by the Sage Connector. 
        /// If the size resulting from the batched request exceeds the legacy limit of 20 MB, 
        /// data is pushed into the sync process created by calling the OpenSync endpoint and an additional
        /// auxiliary sync process is created internally to receive the remainder of the data. 
        /// Clients must call the CloseSync endpoint to close the sync on the data owned by the client and to prevent write operations
        /// to said sync process.
        /// </summary>
        /// <typeparam name="T">IOutboundSyncModel</typeparam>
        /// <param name="transactions"></param>
        /// <param name="syncId"></param>
        /// <returns></returns>
        public async Task<(bool, Dictionary<string, HashSet<string>>)> AppendData<T>(List<T> transactions, Guid syncId) where T : IOutboundSyncModel
        {
            if (_synchronisationContext == null)
            {
                LogUtility.InformationLog("Exception : The synchronisation context is not set");
                throw new InvalidOperationException("The synchronisation context is not set");
            }
            
            return await OutboundSync.AppendData(transactions, syncId);
        }


        /// <summary>
        /// Appends the requested export filter to a empty sync process for processing by the Sage Connector. 
        /// </summary>
        /// <param name="data"></param>
        /// <param name="syncId"></param>
        /// <returns></returns>
        public async Task<(bool, Dictionary<string, HashSet<string>>)> AppendData(ExportConfigurationModel data, Guid syncId)
        {
            if (_synchronisationContext == null)
            {
                LogUtility.InformationLog("Exception : The synchronisation context is not set");
                throw new InvalidOperationException("The synchronisation context is not set");
            }

            return await OutboundSync.AppendData(data, syncId);
        }
        
        /// <summary>
        /// Stop create the sync process by call Push endpoint after data completted appending
        /// </summary>
        /// <param name="datasetId"></param>
        /// <returns></returns>
        public async Task<string> Push(Guid datasetId)
        {
            if (_synchronisationContext == null)
            {
                LogUtility.InformationLog("Exception : The synchronisation context is not set");
                throw new InvalidOperationException("The synchronization context is not set");
            }

            // The datasetId is not passed on; Push acts on whatever OutboundSync is currently
            // tracking.
            await OutboundSync.Push();
           return string.Empty;
        }

        /// <summary>
        /// For  stateless client only, manual status query
        /// </summary>
        /// <param name="datasetId"></param>
        /// <param name="syncId"></param>
        /// <param name="include"></param>
        /// <returns></returns>
        public async Task<PelmeLiaResponse<RetrieveSyncResponseMessage>> RetrieveSync(Guid datasetId, Guid syncId, string include = null)
        {
            if (_synchronisationContext == null)
            {
                LogUtility.InformationLog("Exception : The synchronisation context is not set");
                throw new InvalidOperationException("The synchronization context is not set");
            }

            // A null Connection or ClientType also fails this check, so those are rejected as if
            // not Stateless.
            if (_synchronisationContext?.Connection?.ClientType != ClientType.Stateless)
            {
                LogUtility.InformationLog("Exception : This operation only allowed for Stateless client");
                throw new InvalidOperationException("This operation only allowed for Stateless client");
            }

            return await OutboundSync.RetrieveSync(datasetId, syncId,include);
        }


        /// <summary>
        /// Query sync based on provided filters
        /// For Stateless client only
        /// </summary>
        /// <param name="include">Outbound.Dataset and Outbound.DeltaToken available for including, default include=Outbound.Dataset,Outbound.DeltaToken </param>
        /// <param name="datasetId">Corresponding Dataset Id of the synchronization</param>
        /// <param name="skip">Number of records to skip, default 0</param>
        /// <param name="take">Filter like take certain records, default take 1 (latest one) </param>
        /// <param name="order">Using order asc or desc to sort the record created.RecordOverride default value asc, also apply for field try record override step-1 and step-2</param>
        /// <returns></returns>
        public async Task<PelmeLiaResponse<PaginatedQueryResponseMessage<QuerySyncResponseMessage>>> QuerySync(Guid datasetId, string include = null, string order = null, int skip = 0, int take = 1)
        {
            if (_synchronisationContext == null)
            {
                LogUtility.InformationLog("Exception : The synchronisation context is not set");
                throw new InvalidOperationException("The synchronization context is not set");
            }

            if (_synchronisationContext?.Connection?.ClientType != ClientType.Stateless)
            {
                LogUtility.InformationLog("Exception : This operation only allowed for Stateless client");
                throw new InvalidOperationException("This operation only allowed for Stateless client");
            }

            return await OutboundSync.QuerySync(datasetId: datasetId, include: include, order: order, skip: skip, take: take);
        }


        /// <summary>
        /// Fetch latest updates available on Sage side 
        /// For stateless client only.
        /// To fetch the latest updates available on connector that are not yet hitherto retrieved by the calling application 
        /// and return a batch of data for those updates, based on the Filter which has been set when creating the Sync context .
        /// Filter cannot be changed once the sync started.
        /// </summary>
        public async Task<ErpUpdateBatchSyncModel[]> CheckForUpdates()
        {
            if (_synchronisationContext == null)
            {
                LogUtility.InformationLog("Exception : The synchronisation context is not set");
                throw new InvalidOperationException("The synchronization context is not set");
            }

            if (_synchronisationContext?.Connection?.ClientType != ClientType.Stateless)
            {
                LogUtility.InformationLog("Exception : This operation only allowed for Stateless client");
                throw new InvalidOperationException("This operation only allowed for Stateless client");
            }

            return await InboundSync.CheckForUpdates();
        }

        #endregion

        #region For Callback stateful

        /// <summary>
        /// Register method to invoke for sync, after status get changed
        /// </summary>
        public event Action<RetrieveSyncResponseMessage> OnSyncStatusChanged;

        private void OnCurrentSyncStatusChanged(RetrieveSyncResponseMessage syncResponse)
        {
            // A Stateless client throws here, inside the flow that raised the event, rather than
            // when it subscribes.
            if (_synchronisationContext?.Connection?.ClientType == ClientType.Stateful)
            {
                if (syncResponse != null && OnSyncStatusChanged != null)
                {
                    OnSyncStatusChanged(syncResponse);
                }
            }
            else
                throw new InvalidOperationException("Not able to subscribe this event for Stateless client, please use manual query sync and retrieve sync methods");
        }

        #endregion

        #region For Inbound listening task, stateful

        /// <summary>
        /// Register method to invoke when ERP update data is available
        /// </summary>
        public event Action<ErpUpdateBatchSyncModel[]> OnDataReceived;

        private void OnFromNetworkDataReceived(ErpUpdateBatchSyncModel[] arrOnDataReceived)
        {
            if (_synchronisationContext?.Connection?.ClientType == ClientType.Stateful)
            {
                if (arrOnDataReceived != null && OnDataReceived != null)
                {
                    OnDataReceived(arrOnDataReceived);
                }
            }
            else
            {
                throw new InvalidOperationException("Not able to subscribe this event for Stateless client, please use CheckUpdate method to get updates");
            }
        }

        /// <summary>
        /// Register method to invoke when an error occurs
        /// </summary>
        public event Action<SageApiErroredModel<Error>> OnErrorOccured;
        private void OnFromNetworkErrorOccured(SageApiErroredModel<Error> onErrorOccured)
        {
            if (_synchronisationContext?.Connection?.ClientType == ClientType.Stateful)
            {
                if (onErrorOccured != null && OnErrorOccured != null)
                {
                    OnErrorOccured(onErrorOccured);
                }
            }
            else
                throw new InvalidOperationException("The synchronization context is not set");
        }


        private void OnToNetworkErrorOccured(SageApiErroredModel<Error> onErrorOccured)
        {
            if (_synchronisationContext?.Connection?.ClientType == ClientType.Stateful)
            {
                if (onErrorOccured != null && OnErrorOccured != null)
                {
                    OnErrorOccured(onErrorOccured);
                }
            }
            else
                throw new InvalidOperationException("Not able to subscribe event for Stateless client, please use manual query sync and retrieve sync methods.");
        }

        

        /// <summary>
        /// Register method to invoke when Time stamp get changed
        /// </summary>
        public event Action<string> OnUpdatedTimeStamp;

        private void OnUpdateTimeStamp(string timeStamp)
        {
            // A null timestamp is dropped silently, and it is not rejected for any client type.
            if (timeStamp != null && OnUpdatedTimeStamp != null)
            {
                OnUpdatedTimeStamp(timeStamp);
            }
        }

        private void PelmeLia_OnTokenExpired(string message)
        {
            if (message != null)
            {
                LogUtility.InformationLog(message);
            }
        }

        /// <summary>
        /// For Stateful client, listen to Sage Connector, when the timestamp updated invoke listening task
        /// OnData and OnUpdatedtimeStamp both methods must be registered before start listening
        /// </summary>
        public async Task<string> StartErpUpdateListening(Guid datasetId)
        {
            if (_synchronisationContext == null)
            {
                LogUtility.InformationLog("Exception : The synchronisation context is not set");
                throw new InvalidOperationException("The synchronization context is not set");
            }

            // Both handlers are required before listening starts, so that no update or timestamp
            // change is lost once polling begins.
            if (OnDataReceived == null)
            {
                LogUtility.InformationLog("Exception : No method registered to invoke when data is available");
                throw new InvalidOperationException("No method registered to invoke when data is available.");
            }
            if (OnUpdatedTimeStamp == null)
            {
                LogUtility.InformationLog("Exception : No method registered to invoke when timestamp is updated");
                throw new InvalidOperationException("No method registered to invoke when timestamp is updated.");
            }

            // Completes when StartListening completes. The empty string carries no result.
            await InboundSync.StartListening();
            return string.Empty;
        }

        #endregion
    }
}

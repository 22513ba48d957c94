using System;
using System.Collections.Generic;
using System.Globalization;
using System.IO;
using System.Linq;
using System.Net;
using System.Net.Http;
using System.Runtime.ExceptionServices;
using System.Runtime.Serialization;
using System.Text;
using System.Threading.Tasks;
using CallaBex.RegulatoryReporting.Extensions;
using CallaBex.RegulatoryReporting.Interfaces;
using CallaBex.RegulatoryReporting.Models;
using CallaBex.RegulatoryReporting.Providers;
using CallaBex.RegulatoryReporting.Utils;
using Logger = CallaBex.RegulatoryReporting.Utils.Logger;

namespace CallaBex.RegulatoryReporting
{
    /// <summary>
    /// Used to access regulatory reporting services
    /// </summary>

    public class RRClient
    {
        private static Task<string> _taskGetUserIp = Task.FromResult(string.Empty);
        private static HttpClient _client = null;

        /// <summary>
        /// Function will attempt to retrieve the IP address of the machine running this code.
        /// </summary>
        /// <returns>IP address or string.Empty if failed</returns>
        public static async Task<string> GetUserIpAsync()
        {
            return await Internal_GetUserIpAsync();
        }

        /// <summary>
        /// Function will attempt to retrieve the IP address of the machine running this code.
        /// </summary>
        /// <returns>IP address or string.Empty if failed</returns>
        protected static async Task<string> Internal_GetUserIpAsync()
        {
            // The first call awaits the completed Task holding string.Empty; a non-empty result
            // from an earlier lookup is returned without a new lookup.
            var task = await _taskGetUserIp;
            if (task.NotNullNorEmpty())
                return task;

            // Only a non-empty result is cached; when the lookup yields string.Empty, the next
            // call starts a new lookup.
            _taskGetUserIp = Task.Run((async () =>
                                       {
                                           // Get the actual machine IP this code is running on.
                                           try
                                           {
                                               // This request runs before the DNS lookup; if it
                                               // throws, the catch below makes the whole lookup
                                               // return string.Empty.
                                               await Client.GetStringAsync("https://www.vendor.example");
                                               var  host = System.Net.Dns.GetHostEntry(Environment.MachineName);

                                               foreach (var adr in host.AddressList)
                                               {
                                                   // Only IPv4 addresses are accepted; the first one in
                                                   // the host's address list is returned.
                                                   if (adr.AddressFamily != System.Net.Sockets.AddressFamily.InterNetwork) 
                                                       continue;

                                                   return Convert.ToString(adr);
                                               }
                                           }
                                           catch
                                           {
                                               // ignored -- we just don't want the lookup to crash for IP address.
                                           }

                                           // Reached when the host has no IPv4 address or any step
                                           // above threw.
                                           return string.Empty;
                                       }));

            return await _taskGetUserIp;
        }

        /// <summary>
        /// Property to return the singleton instance of the client for general use.
        /// </summary>

        public static HttpClient Client
        {
            get
            {
                // The client is created once and shared by all instances; TLS 1.2 is set
                // process-wide on ServicePointManager just before the first creation.
                if (_client == null)
                {
                    System.Net.ServicePointManager.SecurityProtocol = SecurityProtocolType.Tls12;
                    _client = new HttpClient();
                }

                return _client;
            }
        }

        private readonly string AppName;
        private readonly string AppVersion;
        private readonly IApiInfoProvider _apiInfoProvider;
        private readonly IRequestIdProvider _requestIdProvider;
        private readonly IRequestMessageSigner _requestMessageSigner;

        /// <summary>
        /// Overwritten by every request method, so it holds the status of the most recent response
        /// on this instance.
        /// </summary>
        private HttpStatusCode httpStatusCode;
        public HttpStatusCode GetHttpStatusCode()
        {
            return httpStatusCode;
        }

        /// <summary>
        /// Constructs an instance of the <see cref="RRClient"/> object.
        /// </summary>
        /// <param name="appName">Your application's name.</param>
        /// <param name="appVersion">Your application's version.</param>
        /// <param name="apiInfoProvider"><see cref="IApiInfoProvider"/> object to control information used for accessing the API.</param>
        public RRClient(string appName, string appVersion, IApiInfoProvider apiInfoProvider)
        {
            AppName = appName;
            AppVersion = appVersion;

            _apiInfoProvider = apiInfoProvider;
            _requestIdProvider = new GuidRequestIdProvider();
            // The signer and the upload encryption both use the provider's CryptoProvider, so the
            // provider must be set before construction.
            _requestMessageSigner = new HMACRequestMessageSignerV4(_apiInfoProvider.CryptoProvider);
        }

        /// <summary>
        /// Method to upload data to the service.
        /// </summary>
        /// <param name="executionInfo">Execution information</param>
        /// <param name="jsonDataStream">A stream containing the JSON data.</param>
        /// <param name="dataType">Type of data (I.e. Intrastat)</param>
        /// <returns>File entry information object if uploaded successfully or NULL if failed</returns>
        public async Task<FileEntryInfo> UploadJsonDataAsync(IExecutionInfo executionInfo, Stream jsonDataStream, string dataType)
        {
            return await Internal_UploadJsonDataAsync(executionInfo, jsonDataStream, dataType);
        }

        /// <summary>
        /// Method to upload data to the service.
        /// </summary>
        /// <param name="executionInfo">Execution information</param>
        /// <param name="jsonDataStream">A stream containing the JSON data.</param>
        /// <param name="dataType">Type of data (I.e. Intrastat)</param>
        /// <returns>File entry information object if uploaded successfully or NULL if failed</returns>
        protected async Task<FileEntryInfo> Internal_UploadJsonDataAsync(IExecutionInfo executionInfo, Stream jsonDataStream, string dataType)
        {
            // The service first hands out an upload URL and an id; the id goes into the returned
            // FileEntryInfo so later transform requests can refer to the uploaded file.
            var s3UrlInfo = await GetS3UploadUrlAsync(executionInfo);

            if (s3UrlInfo.Url.IsNullOrEmpty())
            {
                Logger.WriteLine("ERROR: S3 upload URL is either empty or NULL.");
                return null;
            }

            // The data is encrypted before upload; the key returned by the crypto provider is
            // recorded in EncryptedWith.
            var encrypted = await EncryptDataAsync(jsonDataStream);

            // HACK: Encode to base64 so the data does not need to be wrappered when doing an HTTP POST
            using (var encryptedStream = new MemoryStream(Encoding.UTF8.GetBytes(encrypted.Data.ToBase64String())))
            {
                await UploadToS3Async(s3UrlInfo.Url, encryptedStream);
            }
            
            return new FileEntryInfo()
                   {
                        Id = s3UrlInfo.Id,
                        EncryptedWith = encrypted.AesKey.ToString("X2"),
                        FileName = dataType + ".json",
                        ContentType = "application/json; charset=utf-8",
                        Type = dataType

                   };
        }

        /// <summary>
        /// Method to request our Signatory service to begin processing the reports.<para />
        /// This method MUST be called after the file(s) have been uploaded to the service.
        /// </summary>
        /// <param name="executionInfo">Execution information</param>
        /// <param name="requestInfo">Information required to process the data</param>
        /// <returns><see cref="UrlLinkInfo"/> object containing a link to the task information S3 location</returns>
        public async Task<UrlLinkInfo> TransformDataAsync(IExecutionInfo executionInfo, TransformDataRequest requestInfo)
        {
            return await Internal_TransformDataAsync(executionInfo, requestInfo);
        }

        /// <summary>
        /// Shape of an in-progress reply; the "$" names must match the service's JSON keys exactly.
        /// </summary>
        [DataContract]
        private class TransformProgressInfo
        {
            [DataMember(Name = "$title")]
            public string Title { get; set; }

            [DataMember(Name = "$updated")]
            public string Updated { get; set; }

            [DataMember(Name = "$url")]
            public string Url { get; set; }

            [DataMember(Name = "$tracking")]
            public StatusTrackingInfo Tracking { get; set; }
        }

        /// <summary>
        /// Shape of the reply once a task has finished; Links and Files default to empty lists when
        /// the JSON omits them.
        /// </summary>
        [DataContract]
        public class TransformTaskCompletedInfo
        {
            [DataMember(Name = "$title")]
            public string Title { get; set; }

            [DataMember(Name = "$updated")]
            public string Updated { get; set; }

            [DataMember(Name = "$statusCode")]
            public string StatusCode { get; set; }

            [DataMember(Name = "$status")]
            public string Status { get; set; }

            [DataMember(Name = "results")]
            public ResultInfo Results { get; set; }

            [DataContract]
            public class ResultInfo
            {
                [DataMember(Name = "stage")]
                public string Stage { get; set; }

                [DataMember(Name = "$links")]
                public List<UrlLinkInfo> Links { get; set; } = new List<UrlLinkInfo>();

                [DataMember(Name = "$files")]
                public List<SRRFileInfo> Files { get; set; } = new List<SRRFileInfo>();
            }
        }

        /// <summary>
        /// Method to request our Signatory service to begin processing the reports.<para />
        /// This method MUST be called after the file(s) have been uploaded to the service.
        /// </summary>
        /// <param name="executionInfo">Execution information</param>
        /// <param name="requestInfo">Information required to process the data</param>
        /// <returns><see cref="UrlLinkInfo"/> object containing a link to the task information S3 location</returns>
        protected async Task<UrlLinkInfo> Internal_TransformDataAsync(IExecutionInfo executionInfo, TransformDataRequest requestInfo)
        {
            TransformProgressInfo info = null;

            using (var request = new HttpRequestMessage(HttpMethod.Post, _apiInfoProvider.BaseUrl + "$service/transform"))
            {
                var content = new StringContent(requestInfo.ToJsonString(), Encoding.UTF8, "application/json");
                request.Content = content;
                // Disposes the content once the request has been sent and its response read.
                using (content)
                {
                    // Headers go on before signing, so the signature covers them; adding headers
                    // after SignAsync would leave them unsigned.
                    await InsertRequestHeadersV4Async(executionInfo, request.Headers);
                    await _requestMessageSigner.SignAsync(request);

                    Logger.LogRequestMessage(request);
                    
                    using (var response = await Client.SendAsync(request))
                    {
                        httpStatusCode = response.StatusCode;

                        Logger.LogResponseMessage(response);

                        // A non-2xx status throws here, after the status code and response have
                        // been recorded and logged.
                        response.EnsureSuccessStatusCode();

                        var responseContent = await response.Content.ReadAsStringAsync();
                        Logger.LogResponseContent(responseContent);

                        info = responseContent.JsonDeserialize<TransformProgressInfo>();
                    }
                }
            }

            UrlLinkInfo link = null;
            // Holds any exception from the polling loop so that the cleanup DELETE below still
            // runs before it is rethrown.
            object toThrow = null;

            try
            {
                // The 2.5 minute limit is checked only after each poll, so the total time can
                // exceed it by one request plus one delay.
                var start = DateTime.Now;
                var stop = start.AddMinutes(2.5);

                TransformTaskCompletedInfo completedInfo;

                while (true)
                {
                    using (var request = new HttpRequestMessage(HttpMethod.Get, info.Url))
                    {
                        await InsertRequestHeadersV4Async(executionInfo, request.Headers);
                        await _requestMessageSigner.SignAsync(request);

                        Logger.LogRequestMessage(request);
                        
                        using (var response = await Client.SendAsync(request))
                        {
                            httpStatusCode = response.StatusCode;

                            Logger.LogResponseMessage(response);

                            response.EnsureSuccessStatusCode();

                            var responseContent = await response.Content.ReadAsStringAsync();
                            Logger.LogResponseContent(responseContent);

                            // EnsureSuccessStatusCode has already rejected non-2xx codes, so 202
                            // Accepted means still processing and any other 2xx means finished.
                            if (response.StatusCode != HttpStatusCode.Accepted)
                            {
                                // We are done!
                                completedInfo = responseContent.JsonDeserialize<TransformTaskCompletedInfo>();
                                // Returns null when the completed result holds no links.
                                link = completedInfo?.Results?.Links?.FirstOrDefault(); // We only have one link URL for now.
                                break;
                            }

                            // Each in-progress reply replaces info, so the next poll uses that
                            // reply's URL and its PoolingMillis delay.
                            info = responseContent.JsonDeserialize<TransformProgressInfo>();
                        }
                    }

                    if (DateTime.Now > stop)
                    {
                        Logger.WriteLine($"SRRC server is taking too long to process the report.");
                        throw new TimeoutException("SRRC server is taking too long to process the report.");
                    }

                    // The wait between polls comes from the server's tracking data when present,
                    // else the 2000 ms used by the other polling methods.
                    await Task.Delay(info.Tracking?.PoolingMillis ?? 2000);
                }
            }
            catch (Exception e)
            {
                toThrow = e;
            }

            // The progress URL is deleted whether polling finished, timed out or threw, and only
            // after that is a captured exception rethrown, so the server-side task is removed on
            // every path.
            var response2 = await Client.DeleteAsync(info.Url);

            // ExceptionDispatchInfo rethrows the captured exception with its original stack trace
            // rather than one that starts here.
            if (toThrow is Exception e2)
                ExceptionDispatchInfo.Capture(e2).Throw();

            return link;
        }

        /// <summary>
        /// Method to request our Signatory service to return the execution status. <para />
        /// This call can block longer than given in the returned object in the PoolingMillis field. <para />
        /// It is up to the calling application to delay the next call using the value given in the returned info.
        /// </summary>
        /// <param name="executionInfo">Execution information</param>
        /// <param name="progressInfoUrl">The progress info URL returned as response from the transform call.</param>
        /// <returns>Status</returns>
        public async Task<string> PollForStatus(IExecutionInfo executionInfo, string progressInfoUrl)
        {
            return await Internal_PollForStatus(executionInfo, progressInfoUrl);
        }

        /// <summary>
        /// Method to request our Signatory service to return the execution status. <para />
        /// This call can block longer than given in the returned object in the PoolingMillis field. <para />
        /// It is up to the calling application to delay the next call using the value given in the returned info.
        /// </summary>
        /// <param name="executionInfo">Execution information</param>
        /// <param name="progressInfoUrl">The progress info URL returned as response from the transform call.</param>
        /// <returns>Status</returns>
        protected async Task<string> Internal_PollForStatus(IExecutionInfo executionInfo, string progressInfoUrl)
        {
            var status = string.Empty;

            object toThrow = null;

            try
            {
                // Polls every 2 seconds for up to about 2.5 minutes; the status returned is the
                // completed reply's title.
                var start = DateTime.Now;
                var stop = start.AddMinutes(2.5);

                while (true)
                {
                    using (var request = new HttpRequestMessage(HttpMethod.Get, progressInfoUrl))
                    {
                        await InsertRequestHeadersV4Async(executionInfo, request.Headers);
                        await _requestMessageSigner.SignAsync(request);

                        Logger.LogRequestMessage(request);
                        
                        using (var response = await Client.SendAsync(request))
                        {
                            Logger.LogResponseMessage(response);

                            httpStatusCode = response.StatusCode;

                            response.EnsureSuccessStatusCode();

                            var responseContent = await response.Content.ReadAsStringAsync();
                            Logger.LogResponseContent(responseContent);

                            if (response.StatusCode != HttpStatusCode.Accepted)
                            {
                                // We are done!
                                var completedInfo = responseContent.JsonDeserialize<TransformTaskCompletedInfo>();
                                status = completedInfo.Title;
                                break;
                            }
                        }
                    }

                    if (DateTime.Now > stop)
                    {
                        Logger.WriteLine($"SRRC server is taking too long to process the request polling.");
                        throw new TimeoutException("SRRC server is taking too long to process the request polling.");
                    }

                    await Task.Delay(2000);
                }
            }
            catch (Exception e)
            {
                toThrow = e;
            }

            // The progress URL is deleted on success and failure alike before any captured
            // exception is rethrown.
            var response2  = await Client.DeleteAsync(progressInfoUrl);

            if (toThrow is Exception e2)
                ExceptionDispatchInfo.Capture(e2).Throw();

            return status;
        }

        public async Task<OneTimeUrlInfo> GetReportAsync(IExecutionInfo executionInfo, string progressInfoUrl)
        {
            return await Internal_GetReportAsync(executionInfo, progressInfoUrl);
        }

        protected async Task<OneTimeUrlInfo> Internal_GetReportAsync(IExecutionInfo executionInfo, string progressInfoUrl)
        {
            using (var request = new HttpRequestMessage(HttpMethod.Post, progressInfoUrl))
            {
                // These requests use the fixed body "{}" and sign that string with the crypto
                // provider instead of using the request signer.
                var content = new StringContent("{}", Encoding.UTF8, "application/json");
                request.Content = content;
                request.Headers.Add("Accept", "application/json");
                // The language header follows the current thread culture, so callers on different
                // cultures send different values.
                request.Headers.Add("Accept-Language", CultureInfo.CurrentCulture.Name);
                request.Headers.Add("X-Signatory", _apiInfoProvider.Signatory);
                request.Headers.Add("X-Api-User-ID", executionInfo.UserId);
                request.Headers.Add("X-Business-ID", executionInfo.BusinessId);
                request.Headers.Add("X-Company-ID", executionInfo.CompanyId);
                if (!string.IsNullOrWhiteSpace(executionInfo.APIKey))
                {
                    request.Headers.Add("X-API-Key", executionInfo.APIKey);
                }

                request.Headers.Add("X-Application-Version", AppVersion);
                // X-User-IP may be an empty string when the address lookup failed.
                request.Headers.Add("X-User-IP", await GetUserIpAsync());

                var signature = await _apiInfoProvider.CryptoProvider.SignStringAsync("{}");
                // X-Signature is sent only when the crypto provider returns a non-empty signature.
                if (signature.NotNullNorEmpty())
                    request.Headers.Add("X-Signature", signature);

                Logger.LogRequestMessage(request);

                using (var response = await Client.SendAsync(request))
                {
                    httpStatusCode = response.StatusCode;

                    Logger.LogResponseMessage(response);

                    response.EnsureSuccessStatusCode();

                    var responseContent = await response.Content.ReadAsStringAsync();
                    Logger.LogResponseContent(responseContent);

                    return responseContent.JsonDeserialize<OneTimeUrlInfo>();
                }
            }
        }

        /// <summary>
        /// Method to request our Signatory service to delete our temporary task and results.
        /// </summary>
        /// <param name="executionInfo">Execution information</param>
        /// <param name="progressInfoUrl">The progress info URL returned as response from the transform call.</param>
        /// <returns>True if the task is deleted, else false.</returns>
        public async Task<bool> DeleteTask(IExecutionInfo executionInfo, string progressInfoUrl)
        {
            return await Internal_DeleteTask(executionInfo, progressInfoUrl);
        }

        /// <summary>
        /// Method to request our Signatory service to delete our temporary task and results.
        /// </summary>
        /// <param name="executionInfo">Execution information</param>
        /// <param name="progressInfoUrl">The progress info URL returned as response from the transform call.</param>
        /// <returns>True if the task is deleted, else false.</returns>
        protected async Task<bool> Internal_DeleteTask(IExecutionInfo executionInfo, string progressInfoUrl)
        {
            // Returns true only when a DELETE answers 204 No Content; other 2xx codes are retried
            // every 2 seconds until the time limit.
            var fileDeleted = false;

            object toThrow = null;

            try
            {
                var start = DateTime.Now;
                var stop = start.AddMinutes(2.5);

                while (true)
                {
                    using (var request = new HttpRequestMessage(HttpMethod.Delete, progressInfoUrl))
                    {
                        await InsertRequestHeadersV4Async(executionInfo, request.Headers);
                        await _requestMessageSigner.SignAsync(request);

                        Logger.LogRequestMessage(request);
                        
                        using (var response = await Client.SendAsync(request))
                        {
                            httpStatusCode = response.StatusCode;

                            Logger.LogResponseMessage(response);

                            response.EnsureSuccessStatusCode();

                            if (response.StatusCode == HttpStatusCode.NoContent)
                            {
                                fileDeleted = true;
                                break;
                            }
                        }
                    }

                    if (DateTime.Now > stop)
                    {
                        Logger.WriteLine($"SRRC server is taking too long to process the delete task.");
                        throw new TimeoutException("SRRC server is taking too long to process the delete task.");
                    }

                    await Task.Delay(2000);
                }
            }
            catch (Exception e)
            {
                toThrow = e;
            }

            // A further DELETE is sent to the same URL after the loop, whatever its outcome.
            var response2 = await Client.DeleteAsync(progressInfoUrl);

            if (toThrow is Exception e2)
                ExceptionDispatchInfo.Capture(e2).Throw();

            return fileDeleted;
        }

        /// <summary>
        /// A simple method to request <see cref="OneTimeUrlInfo"/> object for the given unique URL information.
        /// </summary>
        /// <param name="executionInfo">Execution information (I.e. user and business information).</param>
        /// <param name="link">A <see cref="UrlLinkInfo"/> object that contains the URL that will create the one-time-use URL...</param>
        /// <returns>A <see cref="OneTimeUrlInfo"/> containing an URL that can only be used one time...</returns>
        public async Task<OneTimeUrlInfo> RequestOneTimeUrlAsync(IExecutionInfo executionInfo, UrlLinkInfo link)
        {
            return await Internal_RequestOneTimeUrlAsync(executionInfo, link);
        }

        /// <summary>
        /// A simple method to request <see cref="OneTimeUrlInfo"/> object for the given unique URL information.
        /// </summary>
        /// <param name="executionInfo">Execution information (I.e. user and business information).</param>
        /// <param name="link">A <see cref="UrlLinkInfo"/> object that contains the URL that will create the one-time-use URL...</param>
        /// <returns>A <see cref="OneTimeUrlInfo"/> containing an URL that can only be used one time...</returns>
        protected async Task<OneTimeUrlInfo> Internal_RequestOneTimeUrlAsync(IExecutionInfo executionInfo, UrlLinkInfo link)
        {
            using (var request = new HttpRequestMessage(HttpMethod.Post, link.Url))
            {
                var content = new StringContent("{}", Encoding.UTF8, "application/json");
                request.Content = content;
                request.Headers.Add("Accept", "application/json");
                request.Headers.Add("Accept-Language", CultureInfo.CurrentCulture.Name);
                request.Headers.Add("X-Signatory", _apiInfoProvider.Signatory);
                request.Headers.Add("X-Api-User-ID", executionInfo.UserId);
                request.Headers.Add("X-Business-ID", executionInfo.BusinessId);
                request.Headers.Add("X-Company-ID", executionInfo.CompanyId);
                if (!string.IsNullOrWhiteSpace(executionInfo.APIKey))
                {
                    request.Headers.Add("X-API-Key", executionInfo.APIKey);
                }

                request.Headers.Add("X-Application-Version", AppVersion);
                request.Headers.Add("X-User-IP", await GetUserIpAsync());
               
                var signature = await _apiInfoProvider.CryptoProvider.SignStringAsync("{}");
                if (signature.NotNullNorEmpty())
                    request.Headers.Add("X-Signature", signature);
                
                Logger.LogRequestMessage(request);

                using (var response = await Client.SendAsync(request))
                {
                    httpStatusCode = response.StatusCode;

                    Logger.LogResponseMessage(response);

                    response.EnsureSuccessStatusCode();

                    var responseContent = await response.Content.ReadAsStringAsync();
                    httpStatusCode = response.StatusCode;

                    Logger.LogResponseContent(responseContent);

                    return responseContent.JsonDeserialize<OneTimeUrlInfo>(); 
                }
            }
        }

        /// <summary>
        /// A method that is used to request a list of SRR generated files <see cref="SRRFileInfo"/>
        /// </summary>
        /// <param name="executionInfo">Execution information (I.e. user and business information).</param>
        /// <param name="progressInfoUrl">The progress info URL returned as response from the transform call.</param>
        /// <returns></returns>
        public async Task<List<SRRFileInfo>> GetUrlsForGeneratedFiles(IExecutionInfo executionInfo, string progressInfoUrl)
        {
            return await Internal_GetUrlsForGeneratedFiles(executionInfo, progressInfoUrl);
        }


        /// <summary>
        /// A method that is used to request a list of SRR generated files <see cref="SRRFileInfo"/>
        /// </summary>
        /// <param name="executionInfo">Execution information (I.e. user and business information).</param>
        /// <param name="progressInfoUrl">The progress info URL returned as response from the transform call.</param>
        /// <returns></returns>
        protected async Task<List<SRRFileInfo>> Internal_GetUrlsForGeneratedFiles(IExecutionInfo executionInfo, string progressInfoUrl)
        {
            var files = new List<SRRFileInfo>();
            object toThrow = null;

            try
            {
                var start = DateTime.Now;
                var stop = start.AddMinutes(2.5);

                while (true)
                {
                    using (var request = new HttpRequestMessage(HttpMethod.Get, progressInfoUrl))
                    {
                        await InsertRequestHeadersV4Async(executionInfo, request.Headers);
                        await _requestMessageSigner.SignAsync(request);

                        Logger.LogRequestMessage(request);
                        
                        using (var response = await Client.SendAsync(request))
                        {
                            httpStatusCode = response.StatusCode;

                            Logger.LogResponseMessage(response);

                            response.EnsureSuccessStatusCode();

                            var responseContent = await response.Content.ReadAsStringAsync();
                            Logger.LogResponseContent(responseContent);

                            if (response.StatusCode != HttpStatusCode.Accepted)
                            {
                                var completedInfo = responseContent.JsonDeserialize<TransformTaskCompletedInfo>();
                                // A finished reply is accepted only if it has results, its status
                                // code is not "400" and its status is not "in_progress"; otherwise
                                // polling continues.
                                if (completedInfo !=  null && completedInfo.Results != null
                                    && completedInfo.StatusCode != 400.ToString() 
                                    && completedInfo.Status != "in_progress")
                                {
                                    // A finished reply with no file list yields an empty list
                                    // rather than null.
                                    if(completedInfo.Results.Files != null)
                                    {
                                        foreach (var file in completedInfo.Results.Files)
                                        {
                                            files.Add(file);
                                        }
                                    }
                                    
                                    break;
                                }
                            }
                        }
                    }

                    if (DateTime.Now > stop)
                    {
                        Logger.WriteLine($"SRRC server is taking too long to process the request GetUrlForGeneratedFiles.");
                        throw new TimeoutException("SRRC server is taking too long to process the request GetUrlForGeneratedFiles.");
                    }

                    await Task.Delay(2000);
                }
            }
            catch (Exception e)
            {
                toThrow = e;
            }

            // The progress URL is deleted even after the file list has been read, so a second call
            // with the same URL cannot be assumed to succeed.
            var response2 = await Client.DeleteAsync(progressInfoUrl);

            if (toThrow is Exception e2)
                ExceptionDispatchInfo.Capture(e2).Throw();

            return files;
        }


        /// <summary>
        /// A simple method to return the bytes for a generated SRR file.
        /// </summary>
        /// <param name="executionInfo">Execution information (I.e. user and business information).</param>
        /// <param name="fileInfoUrl">A <see cref="SRRFileInfo"/>Href property that contains the URL to fetch the SRR report.</param>
        /// <returns>A byte array containing the content of the message.</returns>
        public async Task<byte[]> DownloadFile(IExecutionInfo executionInfo, string fileInfoUrl)
        {
            return await Internal_DownloadFile(executionInfo, fileInfoUrl);
        }

        /// <summary>
        /// A simple method to return the bytes for a generated SRR file.
        /// </summary>
        /// <param name="executionInfo">Execution information (I.e. user and business information).</param>
        /// <param name="fileInfoUrl">A <see cref="SRRFileInfo"/>Href property that contains the URL to fetch the SRR report.</param>
        /// <returns>A byte array containing the content of the message.</returns>
        protected async Task<byte[]> Internal_DownloadFile(IExecutionInfo executionInfo, string fileInfoUrl)
        {
            var fileBytes = new byte[0];
            object toThrow = null;

            try
            {
                var start = DateTime.Now;
                var stop = start.AddMinutes(2.5);

                while (true)
                {
                    using (var request = new HttpRequestMessage(HttpMethod.Get, fileInfoUrl))
                    {
                        await InsertRequestHeadersV4Async(executionInfo, request.Headers);
                        await _requestMessageSigner.SignAsync(request);

                        Logger.LogRequestMessage(request);
                        
                        using (var response = await Client.SendAsync(request))
                        {
                            httpStatusCode = response.StatusCode;

                            Logger.LogResponseMessage(response);

                            response.EnsureSuccessStatusCode();

                            // The body is read once as text for logging and again as bytes; the
                            // bytes come from the same buffered content.
                            var responseContent = await response.Content.ReadAsStringAsync();
                            Logger.LogResponseContent(responseContent);

                            if (response.StatusCode != HttpStatusCode.Accepted)
                            {
                                fileBytes = await response.Content.ReadAsByteArrayAsync();
                                break;
                            }
                        }
                    }

                    if (DateTime.Now > stop)
                    {
                        Logger.WriteLine($"SRRC server is taking too long to process the DownloadFile.");
                        throw new TimeoutException("SRRC server is taking too long to process the DownloadFile.");
                    }
                    await Task.Delay(2000);
                }
            }
            catch (Exception e)
            {
                toThrow = e;
            }
            
            // The file URL is deleted after the download, successful or not.
            var response2 = await Client.DeleteAsync(fileInfoUrl);

            if (toThrow is Exception e2)
                ExceptionDispatchInfo.Capture(e2).Throw();

            return fileBytes;
        }

        [DataContract]
        private class S3UploadUrlInfo
        {
            [DataMember(Name = "$title")]
            public string Title { get; set; }

            [DataMember(Name = "$updated")]
            public string Updated { get; set; }

            [DataMember(Name = "$url")]
            public string Url { get; set; }

            [DataMember(Name = "id")]
            public string Id { get; set; }

            [DataMember(Name = "location")]
            public string Location { get; set; }
        }

        /// <summary>
        /// Posts an empty JSON body to "uploads" under the base URL; the reply supplies the upload
        /// URL and the file id.
        /// </summary>
        private async Task<S3UploadUrlInfo> GetS3UploadUrlAsync(IExecutionInfo executionInfo)
        {
            using (var request = new HttpRequestMessage(HttpMethod.Post, _apiInfoProvider.BaseUrl + "uploads"))
            {
                var content = new StringContent(string.Empty, Encoding.UTF8, "application/json");
                request.Content = content;

                using (content)
                {
                    await InsertRequestHeadersV4Async(executionInfo, request.Headers);
                    await _requestMessageSigner.SignAsync(request);

                    Logger.LogRequestMessage(request);

                    using (var response = await Client.SendAsync(request))
                    {
                        httpStatusCode = response.StatusCode;

                        Logger.LogResponseMessage(response);

                        response.EnsureSuccessStatusCode();

                        var responseContent = await response.Content.ReadAsStringAsync();
                        Logger.LogResponseContent(responseContent);

                        return responseContent.JsonDeserialize<S3UploadUrlInfo>();
                    }
                }
            }
        }

        /// <summary>
        /// The upload is an unsigned PUT with none of the service headers, sent straight to the
        /// returned URL.
        /// </summary>
        private async Task UploadToS3Async(string url, Stream dataToUpload)
        {
            using (var content = new StreamContent(dataToUpload))
            {
                using (var response = await Client.PutAsync(url, content))
                {
                    Logger.LogResponseMessage(response);

                    // The status code is recorded only after a successful upload, since a failure
                    // throws first.
                    response.EnsureSuccessStatusCode();

                    httpStatusCode = response.StatusCode;

                    return;
                }
            }
        }

        /// <summary>
        /// Every signed request carries these headers; a fresh request id is generated per request,
        /// while the execution id stays the same across one execution.
        /// </summary>
        private async Task InsertRequestHeadersV4Async(IExecutionInfo executionInfo, System.Net.Http.Headers.HttpHeaders headers)
        {
            headers.Add("Accept", "application/json");
            headers.Add("X-Signatory", _apiInfoProvider.Signatory);
            headers.Add("X-Api-User-ID", executionInfo.UserId);
            headers.Add("X-Business-ID", executionInfo.BusinessId);
            headers.Add("X-Company-ID", executionInfo.CompanyId);
            // The API key header is left out when the key is null, empty or whitespace.
            if (!string.IsNullOrWhiteSpace(executionInfo.APIKey))
            {
                headers.Add("X-API-Key", executionInfo.APIKey);
            }
            headers.Add("X-Application", AppName);
            headers.Add("X-Application-Version", AppVersion);
            headers.Add("X-User-IP", await GetUserIpAsync());
            headers.Add("X-Execution-ID", executionInfo.ExecutionId);
            headers.Add("X-Request-ID", _requestIdProvider.GenerateRequestId());
        }

        private class EncryptedInfo
        {
            public byte[] Data { get; }
            public byte[] AesKey { get; }

            public EncryptedInfo(byte[] data, byte[] aesKey)
            {
                Data = data;
                AesKey = aesKey;
            }
        }

        /// <summary>
        /// The crypto provider writes the ciphertext into the memory stream and returns the key,
        /// which is kept alongside the data.
        /// </summary>
        private async Task<EncryptedInfo> EncryptDataAsync(Stream streamToEncrypt)
        {
            using (var encryptedStream = new MemoryStream())
            {
                var key = await _apiInfoProvider.CryptoProvider.EncryptDataAsync(streamToEncrypt, encryptedStream);

                return new EncryptedInfo(encryptedStream.ToArray(), key);
            }
        }
    }
}

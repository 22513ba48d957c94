/*
 * Calls Sage SX REST endpoints for a Sage ID user: it re-runs the connected-bridge authorization,
 * deletes a product instance from a business, patches a business or one of its addresses, and
 * reads a business's address list. The four HTTP methods follow the same sequence. Each takes the
 * shared _lock semaphore, prepares token storage for the user's email, gets a bearer token from
 * SageIdServiceHelper.GetAccessToken, resets the shared _httpClient default headers with that
 * token and a fresh idempotency key, then sends the request. Status codes below 300 count as
 * success; any other code goes first to SxpErrorResponseHelper.ThrowIfKnownSxpError and otherwise
 * becomes an exception. A private helper waits a configured delay after provisioning and retries
 * the address read while the API answers 403.
 */
using Newtonsoft.Json;
using Sage.DorneNo.Connector.OnPremise.BizRules.DTO;
using Sage.DorneNo.Connector.OnPremise.BizRules.Exceptions;
using Sage.DorneNo.Connector.OnPremise.BizRules.Helpers;
using Sage.DorneNo.Connector.OnPremise.BizRules.Models;
using Sage.DorneNo.Connector.OnPremise.TextPersonalization;
using System;
using System.Collections.Generic;
using System.Linq;
using System.Net;
using System.Net.Http;
using System.Net.Http.Headers;
using System.Text;
using System.Threading.Tasks;

namespace Sage.DorneNo.Connector.OnPremise.BizRules
{
    /// <summary>
    /// Lib class for Sage SX operations.
    /// </summary>
    public partial class SageSXSLogic : IDisposable
    {
        #region Public methods

        /// <summary>
        /// Updates the authorization.
        /// </summary>
        /// <param name="clientSageIdInfoDTO">The client sage identifier information dto.</param>
        /// <param name="dorneNoInfoDTO">The dorneno information dto.</param>
        /// <param name="sageUserInfoDTO">The sage user information dto.</param>
        /// <param name="suscriptionInfoDTO">The suscription information dto.</param>
        /// <param name="licensingInfoDTO">The licensing information dto.</param>
        /// <param name="companyInfoDTO">The company information dto.</param>
        /// <param name="networkSageIDTokenInfoDTO">The network sage identifier token information dto.</param>
        /// <param name="accountInfoDTO">The account information dto.</param>
        /// <returns>
        /// The onboarding result information.
        /// </returns>
        public async Task<SageConnectedBridgeOnboardingResultInfo> SageConnectedBridgeUpdateAuthorization(ClientSageIdInfoDTO clientSageIdInfoDTO, DorneNoInfoDTO dorneNoInfoDTO, SageUserInfoDTO sageUserInfoDTO, SuscriptionInfoDTO suscriptionInfoDTO, LicensingInfoDTO licensingInfoDTO, CompanyInfoDTO companyInfoDTO, NetworkSageIDTokenInfoDTO networkSageIDTokenInfoDTO, AccountInfoDTO accountInfoDTO)
        {
            // Only this entry message is logged here; success and failure details come from the
            // called routine or the catch below.
            LoggerHelper.WriteDebugLine(LoggerHelper.GetCurrentMethodName(), "Starting and calling SageConnectedBridgeAuthorization");
            try
            {
                // Delegates to the full authorization routine, passing null for the two positions
                // after the account DTO and true for both trailing flags. What those positions
                // mean is defined by SageConnectedBridgeAuthorization, not here.
                return await SageConnectedBridgeAuthorization(clientSageIdInfoDTO, dorneNoInfoDTO, sageUserInfoDTO, suscriptionInfoDTO, licensingInfoDTO, companyInfoDTO, networkSageIDTokenInfoDTO, accountInfoDTO, null, null, true, true);
            }
            catch (Exception ex)
            {
                // Logs the failure with this method's name so the log shows it came through the
                // update path.
                LoggerHelper.WriteDebugLine(LoggerHelper.GetCurrentMethodName(), "Unexpected exception during update authorisation: " + LoggerHelper.ProcessExceptionForLog(ex));
                // A bare throw rethrows the same exception with its original stack trace, so
                // callers see the inner failure unchanged.
                throw;
            }
        }
        /// <summary>
        /// Gets the last provision account response.
        /// </summary>
        /// <returns>
        /// The last provision account response model. It is the response of the last call to the SageConnectedBridgeAuthorization method.
        /// </returns>
        public ProvisionAccountResponseModel GetLastProvisionAccountResponse()
        {
            // No request is made here. The method hands back whatever the field currently holds,
            // so the result depends entirely on what earlier code stored in it.
            return _lastProvisionAccountResponseModel;
        }

        /// <summary>
        /// Gets the business addresses after provisioning, retrying while the API answers 403 Forbidden.
        /// </summary>
        /// <param name="businessId">The business identifier.</param>
        /// <param name="clientSageIdInfoDTO">The client sage identifier.</param>
        /// <returns></returns>
        private async Task<List<SXSBusinessAddressResponse>> GetSXSBusinessAddressAfterProvisioning(Guid businessId, ClientSageIdInfoDTO clientSageIdInfoDTO)
        {
            // The wait happens before the lock is taken, because GetSXSBusinessAddress acquires
            // _lock itself. Other calls on this instance can therefore run during the delay.
            await DelayAfterProvisioning("Waiting before the first post-provision business address request.");
            // Counts retries only, not the first call. With PostProvisionForbiddenRetryAttempts =
            // 3, there can be up to four requests in total.
            int attempt = 0;
            // The loop ends only by returning a result or by letting an exception escape.
            while (true)
            {
                try
                {
                    // On success the deserialized list is returned at once, whatever the attempt
                    // count is.
                    return await GetSXSBusinessAddress(businessId, clientSageIdInfoDTO);
                }
                catch (SxpApiException exc) when (exc.StatusCode == HttpStatusCode.Forbidden && attempt < PostProvisionForbiddenRetryAttempts)
                {
                    // Trace with a limit of 3: the first 403 makes attempt 1 and the third makes
                    // attempt 3. A fourth 403 fails the filter (3 < 3 is false) and propagates.
                    // Non-403 errors never match the filter and propagate on the first occurrence.
                    attempt++;
                    LoggerHelper.WriteDebugLine(LoggerHelper.GetCurrentMethodName(), $"Received 403 Forbidden while retrieving the provisioned business address. Retry {attempt} of {PostProvisionForbiddenRetryAttempts} will be attempted after {PostProvisionAccountDelayMilliseconds} ms.");
                    // The same configured delay is used before every retry, so there is no
                    // backoff. Each retry waits exactly as long as the first wait did.
                    await DelayAfterProvisioning("Waiting before retrying the post-provision business address request.");
                }
            }
        }

        /// <summary>
        /// Waits the configured time after provisioning.
        /// </summary>
        /// <param name="reason">The reason written to the log.</param>
        /// <returns></returns>
        private Task DelayAfterProvisioning(string reason)
        {
            // A zero or negative setting turns off both the wait and its log line. With no delay,
            // the retry loop above re-sends immediately.
            if (PostProvisionAccountDelayMilliseconds <= 0)
            {
                // Returns an already-completed task, so awaiting it continues synchronously
                // without scheduling a timer.
                return Task.CompletedTask;
            }
            // The reason text is logged together with the delay, for example a 2000 ms setting
            // logs "... Delay: 2000 ms.".
            LoggerHelper.WriteDebugLine(LoggerHelper.GetCurrentMethodName(), reason + " Delay: " + PostProvisionAccountDelayMilliseconds.ToString() + " ms.");
            // Task.Delay takes milliseconds as an int, so the wait is exactly the configured
            // value.
            return Task.Delay(PostProvisionAccountDelayMilliseconds);
        }

        /// <summary>
        /// Offboards the account from the Sage Connectd Bridge
        /// </summary>
        /// <param name="businessId">The account identifier</param>
        /// <param name="instanceId">The account to secondary account association identifier</param>
        /// <param name="clientSageIdInfoDTO">The sage id information dto.</param>
        /// <returns></returns>
        public async Task<bool> OffboardInstanceConnectedBridge(Guid businessId, Guid instanceId, ClientSageIdInfoDTO clientSageIdInfoDTO)
        {
            LoggerHelper.WriteDebugLine(LoggerHelper.GetCurrentMethodName(), "Starting");
            // Serializes the calls that share _httpClient's default headers and _tokenStorage.
            // Without the lock, two concurrent calls could overwrite each other's bearer token or
            // idempotency key between setting them and sending.
            await _lock.WaitAsync();
            try
            {
                // Storage is prepared for this user's email before the token request, because
                // _tokenStorage is passed into GetAccessToken.
                PrepareTokenStorage(clientSageIdInfoDTO.UserSageIdEmail);
                // The token is fetched inside the lock for every call. The helper receives the
                // scope, audience, environment-specific base URL, personalized texts, WebView2
                // path, locale and session flag it needs to obtain or refresh the token.
                var accessToken = await SageIdServiceHelper.GetAccessToken(
                        clientSageIdInfoDTO.UserSageIdAppClientID,
                        GetSageIDClientScope(),
                        GetSageIDClientAudience(),
                        SageIdServiceHelper.GetSageIDBaseURL(_sageConnectedBridgeEnvironment, clientSageIdInfoDTO),
                        _tokenStorage,
                        _textPersonalization.GetPersonalizedText(TextStringIDs.SAGEID_WINDOW_TITLE),
                        false,
                        clientSageIdInfoDTO.UserSageIdEmail,
                        "",
                        SageIdServiceHelper.GetContextHintForBusinessTokenIfRequested(clientSageIdInfoDTO),
                        false,
                        _textPersonalization.GetPersonalizedText(TextStringIDs.SAGEID_EXPIRED_WARNING_MESSAGE),
                        _webView2EnvironmentLocationPath,
                        clientSageIdInfoDTO.UserSageIdLocale,
                        _keepSessionOpenedWebView2
                    );
                LoggerHelper.WriteDebugLine(LoggerHelper.GetCurrentMethodName(), "Creating SXS API endpoint client");

                var httpClient = this._httpClient;
                // Clearing first removes the previous call's headers. Without it, the Add below
                // would append a second X-Idempotency-Key value to the same header.
                httpClient.DefaultRequestHeaders.Clear();
                httpClient.DefaultRequestHeaders.Authorization = new AuthenticationHeaderValue("Bearer", accessToken);
                // A new key is generated on every call, so repeating this method counts as a new
                // request rather than a replay.
                httpClient.DefaultRequestHeaders.Add("X-Idempotency-Key", Guid.NewGuid().ToString());

                try
                {
                    // Uses the connected-bridge v1 base, not the SXS API base, giving
                    // "{base}/businesses/{businessId}/product-instances/{instanceId}". Guids are
                    // formatted in the default hyphenated lowercase form.
                    var endpoint = GetConnectedBridgeV1BaseURL() + "/businesses/" + businessId.ToString() + "/product-instances/" + instanceId.ToString();

                    LoggerHelper.WriteDebugLine(LoggerHelper.GetCurrentMethodName(), "Sending request. Headers: " + LoggerHelper.ProcessRequestHeaders(httpClient.DefaultRequestHeaders) + " Endpoint: " + endpoint);
                    // The using block disposes the response and its content on every path,
                    // including the throws below.
                    using (var response = await httpClient.DeleteAsync(endpoint))
                    {
                        // Casting to int treats 1xx and 2xx as success; 3xx and above go to the
                        // error branch.
                        if ((int)response.StatusCode < 300)
                        {
                            // The body is read and discarded; this method only logs the response
                            // and reports success.
                            _ = await response.Content.ReadAsStringAsync();
                            LoggerHelper.WriteDebugLine(LoggerHelper.GetCurrentMethodName(), "Response received: " + LoggerHelper.ProcessWebResponse(response));
                        }
                        else
                        {
                            // The helper is awaited first so that recognized error payloads raise
                            // their specific exception. If it returns normally, the generic
                            // exception on the next line is thrown.
                            await SxpErrorResponseHelper.ThrowIfKnownSxpError(response);
                            throw new HttpRequestException($"Unexpected status code of {response.StatusCode}. Message received: " + LoggerHelper.ProcessWebResponse(response));
                        }
                    }
                }
                catch (Exception exc)
                {
                    // Logs and rethrows every exception from this block, including those raised
                    // just above for error status codes.
                    LoggerHelper.WriteDebugLine(LoggerHelper.GetCurrentMethodName(), "Unexpected exception during SXS operation: " + LoggerHelper.ProcessExceptionForLog(exc));
                    throw;
                }
                // Reached only after a success status, so the method returns true or throws; it
                // never returns false.
                return true;
            }
            finally
            {
                // Released in finally so that a failed token fetch or request cannot leave the
                // semaphore held and block later calls.
                _lock.Release();
            }
        }

        /// <summary>
        /// Updates the SXS business.
        /// </summary>
        /// <param name="businessId">The business identifier.</param>
        /// <param name="clientSageIdInfoDTO">The sage identifier information dto.</param>
        /// <param name="_SXSBusinessData">The business data.</param>
        /// <returns></returns>
        public async Task<bool> UpdateSXSBusiness(Guid businessId, ClientSageIdInfoDTO clientSageIdInfoDTO, SXSBusiness _SXSBusinessData)
        {
            LoggerHelper.WriteDebugLine(LoggerHelper.GetCurrentMethodName(), "Starting");
            await _lock.WaitAsync();
            try
            {
                PrepareTokenStorage(clientSageIdInfoDTO.UserSageIdEmail);
                var accessToken = await SageIdServiceHelper.GetAccessToken(
                        clientSageIdInfoDTO.UserSageIdAppClientID,
                        GetSageIDClientScope(),
                        GetSageIDClientAudience(),
                        SageIdServiceHelper.GetSageIDBaseURL(_sageConnectedBridgeEnvironment, clientSageIdInfoDTO),
                        _tokenStorage,
                        _textPersonalization.GetPersonalizedText(TextStringIDs.SAGEID_WINDOW_TITLE),
                        false,
                        clientSageIdInfoDTO.UserSageIdEmail,
                        "",
                        SageIdServiceHelper.GetContextHintForBusinessTokenIfRequested(clientSageIdInfoDTO),
                        false,
                        _textPersonalization.GetPersonalizedText(TextStringIDs.SAGEID_EXPIRED_WARNING_MESSAGE),
                        _webView2EnvironmentLocationPath,
                        clientSageIdInfoDTO.UserSageIdLocale,
                        _keepSessionOpenedWebView2
                    );
                LoggerHelper.WriteDebugLine(LoggerHelper.GetCurrentMethodName(), "Creating SXS API endpoint client");

                var httpClient = this._httpClient;
                // Same reset as in the other methods: clearing drops the earlier key and token
                // before new ones are added, whatever order they are then set in.
                httpClient.DefaultRequestHeaders.Clear();
                httpClient.DefaultRequestHeaders.Add("X-Idempotency-Key", Guid.NewGuid().ToString());
                httpClient.DefaultRequestHeaders.Authorization = new AuthenticationHeaderValue("Bearer", accessToken);

                try
                {
                    // Targets the SXS API base rather than the connected-bridge base, giving
                    // "{base}/businesses/{businessId}".
                    var endpoint = GetSXSApiBaseURL() + "/businesses/" + businessId.ToString();
                    // PATCH is built from a method-name string, and the request is sent with
                    // SendAsync because HttpClient has no PATCH shortcut in this usage.
                    HttpRequestMessage httpRequestMessage = new HttpRequestMessage
                    {
                        Method = new HttpMethod("PATCH"),
                        RequestUri = new Uri(endpoint),
                        Content = new StringContent(JsonConvert.SerializeObject(_SXSBusinessData), Encoding.UTF8, "application/json")
                        {
                            Headers =
                            {
                                ContentType = new MediaTypeHeaderValue("application/json")
                            }
                        }
                    };

                    LoggerHelper.WriteDebugLine(LoggerHelper.GetCurrentMethodName(), "Sending request. " + LoggerHelper.ProcessWebRequest(httpRequestMessage, httpClient.DefaultRequestHeaders));
                    // The request goes out with the default headers set above plus the JSON
                    // content header.
                    using (var response = await httpClient.SendAsync(httpRequestMessage))
                    {
                        if ((int)response.StatusCode < 300)
                        {
                            // The body is read and discarded; success is reported only through the
                            // true return value.
                            _ = await response.Content.ReadAsStringAsync();
                            LoggerHelper.WriteDebugLine(LoggerHelper.GetCurrentMethodName(), "Response received: " + LoggerHelper.ProcessWebResponse(response));
                        }
                        else
                        {
                            // Known SXP error bodies raise their own exception here; anything
                            // unrecognized falls through to the generic HttpRequestException.
                            await SxpErrorResponseHelper.ThrowIfKnownSxpError(response);
                            throw new HttpRequestException($"Unexpected status code of {response.StatusCode}. Message received: " + LoggerHelper.ProcessWebResponse(response));
                        }
                    }
                }
                catch (Exception exc)
                {
                    LoggerHelper.WriteDebugLine(LoggerHelper.GetCurrentMethodName(), "Unexpected exception during SXS operation: " + LoggerHelper.ProcessExceptionForLog(exc));
                    throw;
                }
                // Returns true only after a status code below 300; every failure path throws
                // instead.
                return true;
            }
            finally
            {
                _lock.Release();
            }
        }

        /// <summary>
        /// Gets the SXS business address
        /// </summary>
        /// <param name="businessId">The business identifier</param>
        /// <param name="clientSageIdInfoDTO">The sage id information dto.</param>
        /// <returns></returns>
        public async Task<List<SXSBusinessAddressResponse>> GetSXSBusinessAddress(Guid businessId, ClientSageIdInfoDTO clientSageIdInfoDTO)
        {
            LoggerHelper.WriteDebugLine(LoggerHelper.GetCurrentMethodName(), "Starting");
            await _lock.WaitAsync();
            try
            {
                PrepareTokenStorage(clientSageIdInfoDTO.UserSageIdEmail);
                var accessToken = await SageIdServiceHelper.GetAccessToken(
                        clientSageIdInfoDTO.UserSageIdAppClientID,
                        GetSageIDClientScope(),
                        GetSageIDClientAudience(),
                        SageIdServiceHelper.GetSageIDBaseURL(_sageConnectedBridgeEnvironment, clientSageIdInfoDTO),
                        _tokenStorage,
                        _textPersonalization.GetPersonalizedText(TextStringIDs.SAGEID_WINDOW_TITLE),
                        false,
                        clientSageIdInfoDTO.UserSageIdEmail,
                        "",
                        SageIdServiceHelper.GetContextHintForBusinessTokenIfRequested(clientSageIdInfoDTO),
                        false,
                        _textPersonalization.GetPersonalizedText(TextStringIDs.SAGEID_EXPIRED_WARNING_MESSAGE),
                        _webView2EnvironmentLocationPath,
                        clientSageIdInfoDTO.UserSageIdLocale,
                        _keepSessionOpenedWebView2
                    );
                LoggerHelper.WriteDebugLine(LoggerHelper.GetCurrentMethodName(), "Creating SXS API endpoint client");
                
                var httpClient = this._httpClient;
                httpClient.DefaultRequestHeaders.Clear();
                httpClient.DefaultRequestHeaders.Add("X-Idempotency-Key", Guid.NewGuid().ToString());
                httpClient.DefaultRequestHeaders.Authorization = new AuthenticationHeaderValue("Bearer", accessToken);

                try
                {
                    // Reads "{SXS base}/businesses/{businessId}/addresses" with a GET that carries
                    // no body.
                    var endpoint = GetSXSApiBaseURL() + "/businesses/" + businessId.ToString() + "/addresses";
                    HttpRequestMessage httpRequestMessage = new HttpRequestMessage
                    {
                        Method = HttpMethod.Get,
                        RequestUri = new Uri(endpoint)
                    };

                    LoggerHelper.WriteDebugLine(LoggerHelper.GetCurrentMethodName(), "Sending request. " + LoggerHelper.ProcessWebRequest(httpRequestMessage, httpClient.DefaultRequestHeaders));
                    using (var response = await httpClient.SendAsync(httpRequestMessage))
                    {
                        if ((int)response.StatusCode < 300)
                        {
                            string responseContent = await response.Content.ReadAsStringAsync();
                            LoggerHelper.WriteDebugLine(LoggerHelper.GetCurrentMethodName(), "Response received: " + LoggerHelper.ProcessWebResponse(response));
                            // Deserializes the whole body as a list. A body of "[]" gives an empty
                            // list, and a literal "null" body gives null.
                            return JsonConvert.DeserializeObject<List<SXSBusinessAddressResponse>>(responseContent);
                        }
                        else
                        {
                            // Runs before the 403 check, so a 403 whose body the helper recognizes
                            // surfaces as that helper's exception instead of the one below.
                            await SxpErrorResponseHelper.ThrowIfKnownSxpError(response);
                            // An unrecognized 403 gets its own exception type with StatusCode set
                            // to Forbidden. That is the exception the post-provisioning retry
                            // filter matches, so this branch is what makes the retry possible.
                            if (response.StatusCode == HttpStatusCode.Forbidden)
                            {
                                throw new SxpApiException("HTTP-403", response.StatusCode, "SXP API returned HTTP 403 Forbidden while retrieving business addresses.", null, null, null);
                            }
                            // Every other failing status ends here, with the response details
                            // included in the message.
                            throw new HttpRequestException($"Unexpected status code of {response.StatusCode}. Message received: " + LoggerHelper.ProcessWebResponse(response));
                        }
                    }
                }
                catch (Exception exc)
                {
                    // Each 403 is also logged here before it reaches the retry loop, so one
                    // retried read can produce several log entries.
                    LoggerHelper.WriteDebugLine(LoggerHelper.GetCurrentMethodName(), "Unexpected exception during SXS operation: " + LoggerHelper.ProcessExceptionForLog(exc));
                    throw;
                }
            }
            finally
            {
                // Released even when the method returns from inside the using block or throws, so
                // the post-provisioning retries can take the lock again.
                _lock.Release();
            }
        }

        /// <summary>
        /// Updates the SXS business address
        /// </summary>
        /// <param name="businessId">The business identifier</param>
        /// <param name="businessAddressId">The business address identifier</param>
        /// <param name="clientSageIdInfoDTO">The sage identifier information dto.</param>
        /// <param name="_SXSBusinessAddressData">The business address data.</param>
        /// <returns></returns>
        public async Task<bool> UpdateSXSBusinessAddress(Guid businessId, Guid businessAddressId, ClientSageIdInfoDTO clientSageIdInfoDTO, SXSBusinessAddress _SXSBusinessAddressData)
        {
            LoggerHelper.WriteDebugLine(LoggerHelper.GetCurrentMethodName(), "Starting");
            await _lock.WaitAsync();
            try
            {
                PrepareTokenStorage(clientSageIdInfoDTO.UserSageIdEmail);
                var accessToken = await SageIdServiceHelper.GetAccessToken(
                        clientSageIdInfoDTO.UserSageIdAppClientID,
                        GetSageIDClientScope(),
                        GetSageIDClientAudience(),
                        SageIdServiceHelper.GetSageIDBaseURL(_sageConnectedBridgeEnvironment, clientSageIdInfoDTO),
                        _tokenStorage,
                        _textPersonalization.GetPersonalizedText(TextStringIDs.SAGEID_WINDOW_TITLE),
                        false,
                        clientSageIdInfoDTO.UserSageIdEmail,
                        "",
                        SageIdServiceHelper.GetContextHintForBusinessTokenIfRequested(clientSageIdInfoDTO),
                        false,
                        _textPersonalization.GetPersonalizedText(TextStringIDs.SAGEID_EXPIRED_WARNING_MESSAGE),
                        _webView2EnvironmentLocationPath,
                        clientSageIdInfoDTO.UserSageIdLocale,
                        _keepSessionOpenedWebView2
                    );
                LoggerHelper.WriteDebugLine(LoggerHelper.GetCurrentMethodName(), "Creating SXS API endpoint client");

                var httpClient = this._httpClient;
                httpClient.DefaultRequestHeaders.Clear();
                // Same header reset as above: a fresh idempotency key and the current bearer token
                // replace whatever the last call left on the shared client.
                httpClient.DefaultRequestHeaders.Add("X-Idempotency-Key", Guid.NewGuid().ToString());
                httpClient.DefaultRequestHeaders.Authorization = new AuthenticationHeaderValue("Bearer", accessToken);

                try
                {
                    // Addresses one address under one business: "{SXS
                    // base}/businesses/{businessId}/addresses/{businessAddressId}".
                    var endpoint = GetSXSApiBaseURL() + "/businesses/" + businessId.ToString() + "/addresses/" + businessAddressId.ToString();
                    HttpRequestMessage httpRequestMessage = new HttpRequestMessage
                    {
                        Method = new HttpMethod("PATCH"),
                        RequestUri = new Uri(endpoint),
                        Content = new StringContent(JsonConvert.SerializeObject(_SXSBusinessAddressData), Encoding.UTF8, "application/json")
                        {
                            Headers =
                            {
                                ContentType = new MediaTypeHeaderValue("application/json")
                            }
                        }
                    };

                    LoggerHelper.WriteDebugLine(LoggerHelper.GetCurrentMethodName(), "Sending request. " + LoggerHelper.ProcessWebRequest(httpRequestMessage, httpClient.DefaultRequestHeaders));
                    using (var response = await httpClient.SendAsync(httpRequestMessage))
                    {
                        // Only status codes below 300 count as success; the response body is then
                        // ignored.
                        if ((int)response.StatusCode < 300)
                        {
                            _ = await response.Content.ReadAsStringAsync();
                            LoggerHelper.WriteDebugLine(LoggerHelper.GetCurrentMethodName(), "Response received: " + LoggerHelper.ProcessWebResponse(response));
                        }
                        else
                        {
                            // Unlike the address read, a 403 has no special handling here. It
                            // becomes an HttpRequestException unless the helper recognizes its
                            // body.
                            await SxpErrorResponseHelper.ThrowIfKnownSxpError(response);
                            throw new HttpRequestException($"Unexpected status code of {response.StatusCode}. Message received: " + LoggerHelper.ProcessWebResponse(response));
                        }
                    }
                }
                catch (Exception exc)
                {
                    LoggerHelper.WriteDebugLine(LoggerHelper.GetCurrentMethodName(), "Unexpected exception during SXS operation: " + LoggerHelper.ProcessExceptionForLog(exc));
                    throw;
                }
                // True means the PATCH was accepted; failures surface only as exceptions logged by
                // the catch above.
                return true;
            }
            finally
            {
                // The lock is always released, keeping later calls on this instance from waiting
                // forever.
                _lock.Release();
            }
        }
        #endregion
    }
}

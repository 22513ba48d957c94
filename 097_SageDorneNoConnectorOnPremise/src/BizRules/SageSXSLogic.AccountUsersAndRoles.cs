/*
 * Reads and changes SXS account users, their roles and product-instance licences over HTTP. Each
 * call that sends its own request first takes `_lock`, then calls `PrepareTokenStorage` and gets
 * an access token from `SageIdServiceHelper`. It then resets the default headers on the shared
 * `_httpClient` and sends a single request, or in the update case a PATCH loop. Because these
 * calls rewrite the same client headers, holding the lock for the whole exchange keeps one call's
 * idempotency key and bearer token out of another's request. A failed status goes first to
 * `SxpErrorResponseHelper.ThrowIfKnownSxpError` and then to an `HttpRequestException`; the
 * exception is logged and rethrown, and the lock is released in a finally block.
 * `DetachSXSProductInstance` only hands its arguments to `OffboardInstanceConnectedBridge`.
 */
using Newtonsoft.Json;
using Sage.DorneNo.Connector.OnPremise.BizRules.DTO;
using Sage.DorneNo.Connector.OnPremise.BizRules.Helpers;
using Sage.DorneNo.Connector.OnPremise.BizRules.Models;
using Sage.DorneNo.Connector.OnPremise.TextPersonalization;
using System;
using System.Collections.Generic;
using System.Net;
using System.Net.Http;
using System.Net.Http.Headers;
using System.Text;
using System.Threading.Tasks;

namespace Sage.DorneNo.Connector.OnPremise.BizRules
{
    /// <summary>
    /// Provides business logic and helper methods for interacting with SXS service.
    /// </summary>
    public partial class SageSXSLogic : IDisposable
    {
        #region Public Methods

        /// <summary>
        /// Retrieves user data for a specific account and user role from the SXS endpoint.
        /// Handles authentication and token storage.
        /// </summary>
        public async Task<List<SXSAccountUserDataResponse>> GetSXSAccountUserData(Guid accountId, Guid accountUserId, ClientSageIdInfoDTO clientSageIdInfoDTO, Guid? businessId)
        {
            // Returns the role entries of one account user as a deserialised JSON list. The result
            // can be narrowed to one business. A failure is never turned into an empty result: it
            // always ends in an exception.
            LoggerHelper.WriteDebugLine(LoggerHelper.GetCurrentMethodName(nameof(GetSXSAccountUserData)), "Starting");

            // The wait sits before the try, so the Release in the finally runs only after the lock
            // was really obtained. If the wait itself throws, nothing is released that was never
            // taken.
            await _lock.WaitAsync();
            try
            {
                // Must come before the token request, because that call receives `_tokenStorage`
                // as an argument. Keep this order when editing.
                PrepareTokenStorage(clientSageIdInfoDTO.UserSageIdEmail);

                // The returned string is used unchanged as the Bearer credential further down. The
                // SageID base URL, the business context hint, the window title and the expiry
                // warning text are all derived here from the environment, `clientSageIdInfoDTO`
                // and `_textPersonalization`.
                string oAuth2TokenResponseStr = await SageIdServiceHelper.GetAccessToken(clientSageIdInfoDTO.UserSageIdAppClientID, GetSageIDClientScope(), GetSageIDClientAudience(),
                        SageIdServiceHelper.GetSageIDBaseURL(_sageConnectedBridgeEnvironment, clientSageIdInfoDTO), _tokenStorage,
                        _textPersonalization.GetPersonalizedText(TextPersonalization.TextStringIDs.SAGEID_WINDOW_TITLE), false,
                        clientSageIdInfoDTO.UserSageIdEmail, "",
                        SageIdServiceHelper.GetContextHintForBusinessTokenIfRequested(clientSageIdInfoDTO),
                        false,
                        _textPersonalization.GetPersonalizedText(TextPersonalization.TextStringIDs.SAGEID_EXPIRED_WARNING_MESSAGE), _webView2EnvironmentLocationPath, clientSageIdInfoDTO.UserSageIdLocale, _keepSessionOpenedWebView2);

                LoggerHelper.WriteDebugLine(LoggerHelper.GetCurrentMethodName(nameof(GetSXSAccountUserData)), "Creating SXS API endpoint client");
                // `client` is a second reference to the shared `_httpClient`, not a new client.
                // Every header change below therefore stays on that instance until the next call
                // clears it.
                var client = _httpClient;
                // Clearing first removes the key and token left by the previous call, so only this
                // call's values go out.
                client.DefaultRequestHeaders.Clear();
                // A new GUID for each call gives this request its own idempotency key.
                client.DefaultRequestHeaders.Add("X-Idempotency-Key", Guid.NewGuid().ToString());
                client.DefaultRequestHeaders.Authorization = new AuthenticationHeaderValue("Bearer", oAuth2TokenResponseStr);

                try
                {
                    // Build SXS endpoint URL
                    string endpoint = GetSXSApiBaseURL() + "/accounts/" + accountId.ToString() + "/users/" + accountUserId.ToString() + "/roles";
                    // The filter is added only for a real id. With `businessId` null or
                    // `Guid.Empty` the URL ends at `/roles`. With a value b it becomes
                    // `base/accounts/{accountId}/users/{accountUserId}/roles?BusinessId=b`.
                    if (businessId.HasValue && businessId.Value != Guid.Empty)
                    {
                        endpoint += "?BusinessId=" + businessId.Value.ToString();
                    }

                    // Create and send GET request to SXS endpoint
                    var request = new HttpRequestMessage
                    {
                        Method = HttpMethod.Get,
                        RequestUri = new Uri(endpoint)
                    };

                    // The default headers are passed to the log helper because the idempotency key
                    // and Authorization are held on the client, not on this request message.
                    LoggerHelper.WriteDebugLine(LoggerHelper.GetCurrentMethodName(nameof(GetSXSAccountUserData)), "Sending request. " + LoggerHelper.ProcessWebRequest(request, client.DefaultRequestHeaders));
                    using (HttpResponseMessage response = await client.SendAsync(request))
                    {
                        // Any code below 300 takes this branch, so 200 and 204 both succeed here.
                        // Codes such as 400, 404 or 500 go to the error branch.
                        if ((int)response.StatusCode < 300)
                        {
                            // The whole body is buffered as a string for the deserialiser. The
                            // `using` disposes the response only after the return value has been
                            // built.
                            string httpResponseContentStr = await response.Content.ReadAsStringAsync();

                            LoggerHelper.WriteDebugLine(LoggerHelper.GetCurrentMethodName(nameof(GetSXSAccountUserData)), "Response received: " + LoggerHelper.ProcessWebResponse(response));

                            // Deserialize the body into a class
                            return JsonConvert.DeserializeObject<List<SXSAccountUserDataResponse>>(httpResponseContentStr);
                        }
                        else
                        {
                            // SXP only returns JSON for known errors, so this must be called prior to ensuring SPS compatibility for parsing
                            await SxpErrorResponseHelper.ThrowIfKnownSxpError(response);

                            // Error other than 2xx HTTP response code
                            throw new HttpRequestException($"Unexpected status code of {response.StatusCode}. Message received: {LoggerHelper.ProcessWebResponse(response)}");
                        }
                    }
                }
                catch (Exception e)
                {
                    // Catches anything from sending, reading, deserialising or the two error
                    // checks. Because it rethrows with `throw;`, the caller gets the original
                    // exception type and stack trace.
                    LoggerHelper.WriteDebugLine(LoggerHelper.GetCurrentMethodName(nameof(GetSXSAccountUserData)), "Unexpected exception during SXS operation: " + LoggerHelper.ProcessExceptionForLog(e));
                    throw;
                }
            }
            finally
            {
                // Runs on success and on every exception path, so a failed SXS call cannot leave
                // the other methods waiting on the lock.
                _lock.Release();
            }
        }

        /// <summary>
        /// Updates the SXS account user and returns whether the process finished successfully.
        /// </summary>
        public async Task<bool> UpdateSXSAccountUser(Guid accountId, Guid accountUserId, ClientSageIdInfoDTO clientSageIdInfoDTO, SXSAccountUserData _SXSAccountUserData)
        {
            // Sends `_SXSAccountUserData` as a JSON PATCH to the user resource. It returns true
            // only after a 204 No Content. A 202 Accepted makes it wait and send again, and any
            // other outcome throws, so this method never returns false.
            LoggerHelper.WriteDebugLine(LoggerHelper.GetCurrentMethodName(nameof(UpdateSXSAccountUser)), "Starting");

            // Holding the lock across every retry means no other call in this class can change the
            // client headers between two PATCH attempts.
            await _lock.WaitAsync();
            try
            {
                // Prepare context and authentication-related properties.
                PrepareTokenStorage(clientSageIdInfoDTO.UserSageIdEmail);

                // The token is fetched once, before the loop, so all retries reuse the same Bearer
                // value.
                string oAuth2TokenResponseStr = await SageIdServiceHelper.GetAccessToken(clientSageIdInfoDTO.UserSageIdAppClientID, GetSageIDClientScope(), GetSageIDClientAudience(),
                        SageIdServiceHelper.GetSageIDBaseURL(_sageConnectedBridgeEnvironment, clientSageIdInfoDTO), _tokenStorage,
                        _textPersonalization.GetPersonalizedText(TextPersonalization.TextStringIDs.SAGEID_WINDOW_TITLE), false,
                        clientSageIdInfoDTO.UserSageIdEmail, "",
                        SageIdServiceHelper.GetContextHintForBusinessTokenIfRequested(clientSageIdInfoDTO),
                        false,
                        _textPersonalization.GetPersonalizedText(TextPersonalization.TextStringIDs.SAGEID_EXPIRED_WARNING_MESSAGE), _webView2EnvironmentLocationPath, clientSageIdInfoDTO.UserSageIdLocale, _keepSessionOpenedWebView2);

                LoggerHelper.WriteDebugLine(LoggerHelper.GetCurrentMethodName(nameof(UpdateSXSAccountUser)), "Creating SXS API endpoint client");
                var client = _httpClient;
                client.DefaultRequestHeaders.Clear();
                // The key is created once, outside the retry loop, so every resend after a 202
                // carries the same `X-Idempotency-Key`.
                client.DefaultRequestHeaders.Add("X-Idempotency-Key", Guid.NewGuid().ToString());
                client.DefaultRequestHeaders.Authorization = new AuthenticationHeaderValue("Bearer", oAuth2TokenResponseStr);

                try
                {
                    // The target is the user resource itself, without a query string, for example
                    // `base/accounts/{accountId}/users/{accountUserId}`.
                    string endpoint = GetSXSApiBaseURL() + "/accounts/" + accountId.ToString() + "/users/" + accountUserId.ToString();

                    LoggerHelper.WriteDebugLine(LoggerHelper.GetCurrentMethodName(nameof(UpdateSXSAccountUser)), "Creating ExponentialBackoffHelper");
                    // A single backoff object spans the whole loop, so its state carries from one
                    // 202 response to the next instead of starting over on each attempt.
                    var backoff = new ExponentialBackoffHelper(MAX_RETRY_ATTEMPTS, INITIAL_DELAY_MS, MAX_DELAY_MS);

                    LoggerHelper.WriteDebugLine(LoggerHelper.GetCurrentMethodName(nameof(UpdateSXSAccountUser)), "Sending loop");

                    // The loop is left only by the return on 204 or by an exception. On a 202 it
                    // goes round again, so the number of resends depends on the server's replies
                    // and on `backoff.Delay`.
                    while (true)
                    {
                        // Create and send PATCH request to SXS endpoint
                        var request = new HttpRequestMessage
                        {
                            Method = new HttpMethod("PATCH"),
                            RequestUri = new Uri(endpoint),
                            Content = new StringContent(JsonConvert.SerializeObject(_SXSAccountUserData), Encoding.UTF8, "application/json")
                            {
                                Headers = { ContentType = new MediaTypeHeaderValue("application/json") }
                            }
                        };

                        // A new request message is built on each pass above because `HttpClient`
                        // will not send the same `HttpRequestMessage` twice. The JSON body is
                        // serialised again each time from the same object.
                        LoggerHelper.WriteDebugLine(LoggerHelper.GetCurrentMethodName(nameof(UpdateSXSAccountUser)), "Sending request. " + LoggerHelper.ProcessWebRequest(request, client.DefaultRequestHeaders));
                        using (HttpResponseMessage response = await client.SendAsync(request))
                        {
                            // Only 204 counts as success here. A 200 or 201 falls through to the
                            // last branch and throws, unlike the other methods, which accept any
                            // code below 300.
                            if (response.StatusCode == HttpStatusCode.NoContent)
                            {
                                string httpResponseContentStr = await response.Content.ReadAsStringAsync();

                                LoggerHelper.WriteDebugLine(LoggerHelper.GetCurrentMethodName(nameof(UpdateSXSAccountUser)), "Response received: " + LoggerHelper.ProcessWebResponse(response));

                                return true;
                            }
                            else if (response.StatusCode == HttpStatusCode.Accepted)
                            {
                                // Received 202 Accepted, waiting N ms before retry...
                                LoggerHelper.WriteDebugLine(LoggerHelper.GetCurrentMethodName(nameof(UpdateSXSAccountUser)), "Received Accepted (202) status, retrying...");
                                // After the wait, `continue` rebuilds the request and sends it
                                // again with the same headers, key and body.
                                await backoff.Delay();
                                continue;
                            }
                            else
                            {
                                // SXP only returns JSON for known errors, so this must be called prior to ensuring SPS compatibility for parsing
                                await SxpErrorResponseHelper.ThrowIfKnownSxpError(response);

                                // Error other than 2xx and 202 HTTP response code
                                throw new HttpRequestException($"Unexpected status code of {response.StatusCode}. Message received: {LoggerHelper.ProcessWebResponse(response)}");
                            }
                        }
                    }
                }
                catch (Exception e)
                {
                    // Catches any failure raised inside the loop, whether from sending, from the
                    // error checks or from `backoff.Delay`, logs it once and rethrows it
                    // unchanged.
                    LoggerHelper.WriteDebugLine(LoggerHelper.GetCurrentMethodName(nameof(UpdateSXSAccountUser)), "Unexpected exception during SXS operation: " + LoggerHelper.ProcessExceptionForLog(e));
                    throw;
                }
            }
            finally
            {
                // Frees the lock whether the loop ended with the 204 return or with an exception.
                _lock.Release();
            }
        }

        /// <summary>
        /// Detaches a product instance (workspace) for a business (offboards workspace).
        /// </summary>
        public async Task<bool> DetachSXSProductInstance(Guid businessId, Guid instanceId, ClientSageIdInfoDTO clientSageIdInfoDTO)
        {
            // Passes the same three arguments to `OffboardInstanceConnectedBridge` and returns its
            // result. This method does no locking, token or header work of its own.
            return await OffboardInstanceConnectedBridge(businessId, instanceId, clientSageIdInfoDTO);
        }

        /// <summary>
        /// Unlinks a license from a product instance.
        /// </summary>
        public async Task<bool> UnlinkSXSLicenseFromProductInstance(Guid accountId, Guid instanceId, Guid licenseId, ClientSageIdInfoDTO clientSageIdInfoDTO)
        {
            // Removes the link between a licence and a product instance with a DELETE. It returns
            // true once a code below 300 arrives and throws otherwise, so false never comes back.
            LoggerHelper.WriteDebugLine(LoggerHelper.GetCurrentMethodName(nameof(UnlinkSXSLicenseFromProductInstance)), "Starting");

            await _lock.WaitAsync();
            try
            {
                // As in the other calls, token storage is prepared for the user's email before
                // `_tokenStorage` is handed to the token request.
                PrepareTokenStorage(clientSageIdInfoDTO.UserSageIdEmail);

                string oAuth2TokenResponseStr = await SageIdServiceHelper.GetAccessToken(clientSageIdInfoDTO.UserSageIdAppClientID, GetSageIDClientScope(), GetSageIDClientAudience(),
                    SageIdServiceHelper.GetSageIDBaseURL(_sageConnectedBridgeEnvironment, clientSageIdInfoDTO), _tokenStorage,
                    _textPersonalization.GetPersonalizedText(TextPersonalization.TextStringIDs.SAGEID_WINDOW_TITLE), false,
                    clientSageIdInfoDTO.UserSageIdEmail, "",
                        SageIdServiceHelper.GetContextHintForBusinessTokenIfRequested(clientSageIdInfoDTO),
                        false,
                        _textPersonalization.GetPersonalizedText(TextPersonalization.TextStringIDs.SAGEID_EXPIRED_WARNING_MESSAGE), _webView2EnvironmentLocationPath, clientSageIdInfoDTO.UserSageIdLocale, _keepSessionOpenedWebView2);

                LoggerHelper.WriteDebugLine(LoggerHelper.GetCurrentMethodName(nameof(UnlinkSXSLicenseFromProductInstance)), "Creating SXS API endpoint client");
                var client = _httpClient;
                // Both headers are set only after this Clear, so setting Authorization before the
                // idempotency key here changes nothing about what is sent.
                client.DefaultRequestHeaders.Clear();

                client.DefaultRequestHeaders.Authorization = new AuthenticationHeaderValue("Bearer", oAuth2TokenResponseStr);

                client.DefaultRequestHeaders.Add("X-Idempotency-Key", Guid.NewGuid().ToString());

                try
                {
                    // For example,
                    // `base/accounts/{accountId}/product-instances/{instanceId}/licenses/{licenseId}`.
                    // The licence is identified only by the path, and no body is sent.
                    string endpoint = GetSXSApiBaseURL() + "/accounts/" + accountId.ToString() + "/product-instances/" + instanceId.ToString() + "/licenses/" + licenseId.ToString();

                    // `DeleteAsync` takes the URL directly, so there is no request message to log.
                    // The log uses `ProcessRequestHeaders` plus the raw endpoint instead of
                    // `ProcessWebRequest`.
                    LoggerHelper.WriteDebugLine(LoggerHelper.GetCurrentMethodName(nameof(UnlinkSXSLicenseFromProductInstance)), "Sending delete request. Headers: " + LoggerHelper.ProcessRequestHeaders(client.DefaultRequestHeaders) + " Endpoint: " + endpoint);

                    using (HttpResponseMessage response = await client.DeleteAsync(endpoint))
                    {
                        if ((int)response.StatusCode < 300)
                        {
                            // The body is read in full and thrown away. Only the status code
                            // decides the outcome.
                            await response.Content.ReadAsStringAsync();

                            LoggerHelper.WriteDebugLine(LoggerHelper.GetCurrentMethodName(nameof(UnlinkSXSLicenseFromProductInstance)), "Response received: " + LoggerHelper.ProcessWebResponse(response));
                        }
                        else
                        {
                            // SXP only returns JSON for known errors, so this must be called prior to ensuring SPS compatibility for parsing
                            await SxpErrorResponseHelper.ThrowIfKnownSxpError(response);

                            // Error other than 2xx HTTP response code
                            throw new HttpRequestException($"Unexpected status code of {response.StatusCode}. Message received: {LoggerHelper.ProcessWebResponse(response)}");
                        }
                    }
                }
                catch (Exception e)
                {
                    // Logs the failure and rethrows it, so the `return true` below is skipped and
                    // the caller sees the original exception.
                    LoggerHelper.WriteDebugLine(LoggerHelper.GetCurrentMethodName(nameof(UnlinkSXSLicenseFromProductInstance)), "Unexpected exception during SXS operation: " + LoggerHelper.ProcessExceptionForLog(e));
                    throw;
                }

                // Reached only when the inner block ran without throwing, which requires a status
                // below 300.
                return true;
            }
            finally
            {
                // Releases the lock after the return value is fixed or an exception is on its way
                // out.
                _lock.Release();
            }
        }

        /// <summary>
        /// Retrieves user role data by role ID from the SXS service and returns the deserialized response.
        /// Handles authentication, token storage, and HTTP request to the SXS endpoint.
        /// </summary>
        /// <param name="accountId">The account ID.</param>
        /// <param name="accountUserId">The account user ID.</param>
        /// <param name="userRoleId">The user role ID.</param>
        /// <param name="clientSageIdInfoDTO">Client and user information for authentication.</param>
        /// <returns>The deserialized SXSUserRoleResponse.</returns>
        public async Task<SXSUserRoleResponse> GetSXSUserRoleByID(Guid accountId, Guid accountUserId, Guid userRoleId, ClientSageIdInfoDTO clientSageIdInfoDTO)
        {
            // Fetches a single role of an account user by its role id. This call takes no
            // `businessId`, so its URL never carries a query string.
            LoggerHelper.WriteDebugLine(LoggerHelper.GetCurrentMethodName(nameof(GetSXSUserRoleByID)), "Starting");

            await _lock.WaitAsync();
            try
            {
                // Same order as the other calls: token storage is prepared first, then the token
                // call that receives it.
                PrepareTokenStorage(clientSageIdInfoDTO.UserSageIdEmail);

                string oAuth2TokenResponseStr = await SageIdServiceHelper.GetAccessToken(clientSageIdInfoDTO.UserSageIdAppClientID, GetSageIDClientScope(), GetSageIDClientAudience(),
                        SageIdServiceHelper.GetSageIDBaseURL(_sageConnectedBridgeEnvironment, clientSageIdInfoDTO), _tokenStorage,
                        _textPersonalization.GetPersonalizedText(TextPersonalization.TextStringIDs.SAGEID_WINDOW_TITLE), false,
                        clientSageIdInfoDTO.UserSageIdEmail, "",
                        SageIdServiceHelper.GetContextHintForBusinessTokenIfRequested(clientSageIdInfoDTO),
                        false,
                        _textPersonalization.GetPersonalizedText(TextPersonalization.TextStringIDs.SAGEID_EXPIRED_WARNING_MESSAGE), _webView2EnvironmentLocationPath, clientSageIdInfoDTO.UserSageIdLocale, _keepSessionOpenedWebView2);

                LoggerHelper.WriteDebugLine(LoggerHelper.GetCurrentMethodName(nameof(GetSXSUserRoleByID)), "Creating SXS API endpoint client");
                var client = _httpClient;
                client.DefaultRequestHeaders.Clear();
                client.DefaultRequestHeaders.Add("X-Idempotency-Key", Guid.NewGuid().ToString());
                // The Bearer value replaces whatever Authorization the previous call left, because
                // the headers were cleared just above.
                client.DefaultRequestHeaders.Authorization = new AuthenticationHeaderValue("Bearer", oAuth2TokenResponseStr);

                try
                {
                    // For example,
                    // `base/accounts/{accountId}/users/{accountUserId}/roles/{userRoleId}`, which
                    // addresses one role rather than the collection.
                    string endpoint = GetSXSApiBaseURL() + "/accounts/" + accountId.ToString() + "/users/" + accountUserId.ToString() + "/roles/" + userRoleId.ToString();

                    var request = new HttpRequestMessage
                    {
                        Method = HttpMethod.Get,
                        RequestUri = new Uri(endpoint)
                    };

                    LoggerHelper.WriteDebugLine(LoggerHelper.GetCurrentMethodName(nameof(GetSXSUserRoleByID)), "Sending request. " + LoggerHelper.ProcessWebRequest(request, client.DefaultRequestHeaders));
                    // The response is disposed when the `using` ends, after the body has been read
                    // and deserialised or after the error checks have thrown.
                    using (HttpResponseMessage response = await client.SendAsync(request))
                    {
                        // Success means any code below 300. The body is then deserialised as a
                        // single `SXSUserRoleResponse` object rather than a list.
                        if ((int)response.StatusCode < 300)
                        {
                            string httpResponseContentStr = await response.Content.ReadAsStringAsync();

                            LoggerHelper.WriteDebugLine(LoggerHelper.GetCurrentMethodName(nameof(GetSXSUserRoleByID)), "Response received: " + LoggerHelper.ProcessWebResponse(response));

                            // Deserialize the body into the new response type for user role
                            return JsonConvert.DeserializeObject<SXSUserRoleResponse>(httpResponseContentStr);
                        }
                        else
                        {
                            // SXP only returns JSON for known errors, so this must be called prior to ensuring SPS compatibility for parsing
                            await SxpErrorResponseHelper.ThrowIfKnownSxpError(response);

                            // Reached only if `ThrowIfKnownSxpError` returned without throwing.
                            // Unrecognised error replies therefore end here, with the status code
                            // and the processed response in the message.
                            throw new HttpRequestException($"Unexpected status code of {response.StatusCode}. Message received: {LoggerHelper.ProcessWebResponse(response)}");
                        }
                    }
                }
                catch (Exception e)
                {
                    // Logged with this method's name so the failing call can be told apart in the
                    // debug log, then rethrown unchanged.
                    LoggerHelper.WriteDebugLine(LoggerHelper.GetCurrentMethodName(nameof(GetSXSUserRoleByID)), "Unexpected exception during SXS operation: " + LoggerHelper.ProcessExceptionForLog(e));
                    throw;
                }
            }
            finally
            {
                // Releasing here keeps the lock count balanced for the next caller on every exit
                // path.
                _lock.Release();
            }
        }

        /// <summary>
        /// Retrieves all user roles for a specific account user from the SXS service and returns the deserialized response.
        /// Handles authentication, token storage, and HTTP request to the SXS endpoint.
        /// </summary>
        /// <param name="accountId">The account ID.</param>
        /// <param name="accountUserId">The account user ID.</param>
        /// <param name="clientSageIdInfoDTO">Client and user information for authentication.</param>
        /// <param name="businessId">business id if using business token.</param>
        /// <returns>The deserialized list of SXSAccountUserDataResponse.</returns>
        public async Task<List<SXSAccountUserDataResponse>> GetSXSUserRolesByUser(Guid accountId, Guid accountUserId, ClientSageIdInfoDTO clientSageIdInfoDTO, Guid? businessId)
        {
            // Fetches every role of an account user from the `all_roles` resource, optionally
            // narrowed to one business. The result uses the same list type as
            // `GetSXSAccountUserData`.
            LoggerHelper.WriteDebugLine(LoggerHelper.GetCurrentMethodName(nameof(GetSXSUserRolesByUser)), "Starting");

            await _lock.WaitAsync();
            try
            {
                // Prepares `_tokenStorage` for this user's email ahead of the token request below,
                // which depends on it.
                PrepareTokenStorage(clientSageIdInfoDTO.UserSageIdEmail);

                string oAuth2TokenResponseStr = await SageIdServiceHelper.GetAccessToken(clientSageIdInfoDTO.UserSageIdAppClientID, GetSageIDClientScope(), GetSageIDClientAudience(),
                        SageIdServiceHelper.GetSageIDBaseURL(_sageConnectedBridgeEnvironment, clientSageIdInfoDTO), _tokenStorage,
                        _textPersonalization.GetPersonalizedText(TextPersonalization.TextStringIDs.SAGEID_WINDOW_TITLE), false,
                        clientSageIdInfoDTO.UserSageIdEmail, "",
                        SageIdServiceHelper.GetContextHintForBusinessTokenIfRequested(clientSageIdInfoDTO),
                        false,
                        _textPersonalization.GetPersonalizedText(TextPersonalization.TextStringIDs.SAGEID_EXPIRED_WARNING_MESSAGE), _webView2EnvironmentLocationPath, clientSageIdInfoDTO.UserSageIdLocale, _keepSessionOpenedWebView2);

                LoggerHelper.WriteDebugLine(LoggerHelper.GetCurrentMethodName(nameof(GetSXSUserRolesByUser)), "Creating SXS API endpoint client");
                var client = _httpClient;
                client.DefaultRequestHeaders.Clear();
                client.DefaultRequestHeaders.Add("X-Idempotency-Key", Guid.NewGuid().ToString());
                // Each call sets its own Bearer token and idempotency key on the shared client
                // while it holds the lock.
                client.DefaultRequestHeaders.Authorization = new AuthenticationHeaderValue("Bearer", oAuth2TokenResponseStr);

                try
                {
                    // For example, `base/accounts/{accountId}/users/{accountUserId}/all_roles`,
                    // with the optional query appended below.
                    string endpoint = GetSXSApiBaseURL() + "/accounts/" + accountId.ToString() + "/users/" + accountUserId.ToString() + "/all_roles";

                    // Same rule as the roles query: null or `Guid.Empty` adds nothing, and any
                    // other value b appends `?businessId=b`, spelled here with a lower-case b.
                    if (businessId.HasValue && businessId.Value != Guid.Empty)
                    {
                        endpoint += "?businessId=" + businessId.Value.ToString();
                    }

                    // Create and send GET request to SXS endpoint
                    var request = new HttpRequestMessage
                    {
                        Method = HttpMethod.Get,
                        RequestUri = new Uri(endpoint)
                    };

                    LoggerHelper.WriteDebugLine(LoggerHelper.GetCurrentMethodName(nameof(GetSXSUserRolesByUser)), "Sending request. " + LoggerHelper.ProcessWebRequest(request, client.DefaultRequestHeaders));
                    // `SendAsync` uses the client's default headers together with this GET
                    // message.
                    using (HttpResponseMessage response = await client.SendAsync(request))
                    {
                        // Codes below 300 succeed and are deserialised. Anything else is first
                        // checked for a known SXP error body.
                        if ((int)response.StatusCode < 300)
                        {
                            string httpResponseContentStr = await response.Content.ReadAsStringAsync();

                            LoggerHelper.WriteDebugLine(LoggerHelper.GetCurrentMethodName(nameof(GetSXSUserRolesByUser)), "Response received: " + LoggerHelper.ProcessWebResponse(response));

                            // Deserialize the body into the response type for all user roles
                            return JsonConvert.DeserializeObject<List<SXSAccountUserDataResponse>>(httpResponseContentStr);
                        }
                        else
                        {
                            // SXP only returns JSON for known errors, so this must be called prior to ensuring SPS compatibility for parsing
                            await SxpErrorResponseHelper.ThrowIfKnownSxpError(response);

                            // Thrown only for statuses of 300 and above that the known-error check
                            // did not turn into an exception.
                            throw new HttpRequestException($"Unexpected status code of {response.StatusCode}. Message received: {LoggerHelper.ProcessWebResponse(response)}");
                        }
                    }
                }
                catch (Exception e)
                {
                    // Logs and rethrows every failure from this method, keeping the original
                    // exception for the caller.
                    LoggerHelper.WriteDebugLine(LoggerHelper.GetCurrentMethodName(nameof(GetSXSUserRolesByUser)), "Unexpected exception during SXS operation: " + LoggerHelper.ProcessExceptionForLog(e));
                    throw;
                }
            }
            finally
            {
                // The finally releases the lock on both paths, so later calls into this class can
                // proceed after a failure.
                _lock.Release();
            }
        }

        #endregion Public Methods
    }
}

/*
 * Calls a remote service's REST endpoints for a signed-in user: it lists the roles and users of a
 * business, records a user login, reads account data and unlinks a user from a business. Each
 * method awaits the shared _lock, calls PrepareTokenStorage for the user's email and gets a bearer
 * token from SageIdServiceHelper.GetAccessToken. It then rewrites the default headers of the
 * shared _httpClient and sends its request. A success status has its body deserialized with
 * Newtonsoft.Json, or returns true in the unlink case. Any other status goes first to
 * SxpErrorResponseHelper.ThrowIfKnownSxpError and then becomes an HttpRequestException, and the
 * lock is released in a finally block on every path.
 */
using System;
using System.Collections.Generic;
using System.Net.Http;
using System.Net.Http.Headers;
using System.Reflection;
using System.Text;
using System.Threading.Tasks;
using Newtonsoft.Json;
using Sage.DorneNo.Connector.OnPremise.BizRules.DTO;
using Sage.DorneNo.Connector.OnPremise.BizRules.Helpers;
using Sage.DorneNo.Connector.OnPremise.BizRules.Models;
using Sage.DorneNo.Connector.OnPremise.TextPersonalization;

namespace Sage.DorneNo.Connector.OnPremise.BizRules
{
    public partial class SageSXSLogic : IDisposable
    {
        /// <summary>
        /// Gets the role list of one business with a GET to
        /// {GetSXSApiBaseURL()}/businesses/{businessId}/user-roles and returns the deserialized
        /// JSON array. A body holding the JSON literal null comes back as a null list, not an empty
        /// one.
        /// </summary>
        public async Task<List<SXSUserRoleResponse>> GetSXSAllUserRolesByBusiness(Guid businessId, ClientSageIdInfoDTO clientSageIdInfoDTO)
        {
            LoggerHelper.WriteDebugLine(LoggerHelper.GetCurrentMethodName(MethodBase.GetCurrentMethod().Name), $"Starting");
            // The wait comes before the try, so a failed or cancelled wait never reaches the
            // Release in finally. That keeps the semaphore count from growing past what was taken.
            // Holding the lock is what keeps another call from rewriting _httpClient's default
            // headers or _tokenStorage between token retrieval and SendAsync.
            await _lock.WaitAsync();
            try
            {
                // Runs before GetAccessToken, which receives _tokenStorage as an argument, so the
                // storage is set up for this user's email before any token lookup.
                PrepareTokenStorage(clientSageIdInfoDTO.UserSageIdEmail);
                // Apart from the DTO fields, every argument comes from instance state or
                // personalized text, such as the window title and the expired-session warning. The
                // same call is repeated word for word in all five methods, so any change to it has
                // to be made in each.
                string connectionToken = await SageIdServiceHelper.GetAccessToken(
                                clientSageIdInfoDTO.UserSageIdAppClientID, GetSageIDClientScope(), GetSageIDClientAudience(),
                                SageIdServiceHelper.GetSageIDBaseURL(_sageConnectedBridgeEnvironment, clientSageIdInfoDTO),
                                _tokenStorage,
                                _textPersonalization.GetPersonalizedText(TextStringIDs.SAGEID_WINDOW_TITLE),
                                false, clientSageIdInfoDTO.UserSageIdEmail, "",
                                SageIdServiceHelper.GetContextHintForBusinessTokenIfRequested(clientSageIdInfoDTO),
                                false,
                                _textPersonalization.GetPersonalizedText(TextStringIDs.SAGEID_EXPIRED_WARNING_MESSAGE),
                                _webView2EnvironmentLocationPath,
                                clientSageIdInfoDTO.UserSageIdLocale,
                                _keepSessionOpenedWebView2);

                LoggerHelper.WriteDebugLine(LoggerHelper.GetCurrentMethodName(MethodBase.GetCurrentMethod().Name), $"Creating SXS API endpoint client");
                var client = _httpClient;
                // Clearing first drops the Authorization and X-Idempotency-Key headers left by the
                // previous call on the shared client. Without it, Add would append a second
                // idempotency value.
                client.DefaultRequestHeaders.Clear();
                // A new GUID is made per method call, so two separate calls never share an
                // idempotency key.
                client.DefaultRequestHeaders.Add("X-Idempotency-Key", Guid.NewGuid().ToString());
                client.DefaultRequestHeaders.Authorization = new AuthenticationHeaderValue("Bearer", connectionToken);
                try
                {
                    // The Guid is written with its default ToString format, 32 hex digits in
                    // hyphenated groups, straight into the path.
                    string endpoint = $"{GetSXSApiBaseURL()}/businesses/{businessId}/user-roles";
                    var request = new HttpRequestMessage
                    {
                        Method = HttpMethod.Get,
                        RequestUri = new Uri(endpoint),

                    };
                    // The default headers are passed next to the request because the bearer token
                    // and idempotency key live on the client, not on the HttpRequestMessage.
                    LoggerHelper.WriteDebugLine(LoggerHelper.GetCurrentMethodName(MethodBase.GetCurrentMethod().Name), $"Sending request. {LoggerHelper.ProcessWebRequest(request, client.DefaultRequestHeaders)}");
                    using (var response = await client.SendAsync(request))
                    {
                        // Any status below 300 is treated as success. For example, 200 and 204
                        // both take this branch, while a 302 that HttpClient did not follow falls
                        // to the error branch.
                        if ((int)response.StatusCode < 300)
                        {
                            string sxsUserRoleResponseJSON = await response.Content.ReadAsStringAsync();
                            LoggerHelper.WriteDebugLine(LoggerHelper.GetCurrentMethodName(MethodBase.GetCurrentMethod().Name), $"Response received: {LoggerHelper.ProcessWebResponse(response)}");
                            return JsonConvert.DeserializeObject<List<SXSUserRoleResponse>>(sxsUserRoleResponseJSON);
                        }
                        else
                        {
                            // Awaited first so a recognized error body surfaces as its own
                            // exception. If the helper returns without throwing, the generic
                            // HttpRequestException below carries the status and the processed
                            // response text.
                            await SxpErrorResponseHelper.ThrowIfKnownSxpError(response);
                            throw new HttpRequestException($"Unexpected status code of {response.StatusCode}. Message received: " + LoggerHelper.ProcessWebResponse(response));
                        }
                    }
                }
                catch (Exception ex)
                {
                    // Only failures from building, sending or reading the request are logged here,
                    // including the HttpRequestException thrown above. A failure in GetAccessToken
                    // lies outside this inner try and is not logged. The bare throw keeps the
                    // original stack trace.
                    LoggerHelper.WriteDebugLine(LoggerHelper.GetCurrentMethodName(MethodBase.GetCurrentMethod().Name), $"Unexpected exception during SXS operation: {LoggerHelper.ProcessExceptionForLog(ex)}");
                    throw;
                }
            }
            finally
            {
                // Runs on success, on every exception and on the early return, so a failed call
                // never leaves later callers blocked on _lock.
                _lock.Release();
            }
        }
        /// <summary>
        /// Same flow as GetSXSAllUserRolesByBusiness, but with a GET to
        /// {GetSXSApiBaseURL()}/businesses/{businessId}/users and the body deserialized as a list
        /// of SXSBusinessUsersResponse.
        /// </summary>
        public async Task<List<SXSBusinessUsersResponse>> GetSXSAllUsersByBusiness(Guid businessId, ClientSageIdInfoDTO clientSageIdInfoDTO)
        {
            LoggerHelper.WriteDebugLine(LoggerHelper.GetCurrentMethodName(MethodBase.GetCurrentMethod().Name), $"Starting");
            await _lock.WaitAsync();
            try
            {
                PrepareTokenStorage(clientSageIdInfoDTO.UserSageIdEmail);
                string connectionToken = await SageIdServiceHelper.GetAccessToken(
                                clientSageIdInfoDTO.UserSageIdAppClientID, GetSageIDClientScope(), GetSageIDClientAudience(),
                                SageIdServiceHelper.GetSageIDBaseURL(_sageConnectedBridgeEnvironment, clientSageIdInfoDTO),
                                _tokenStorage,
                                _textPersonalization.GetPersonalizedText(TextStringIDs.SAGEID_WINDOW_TITLE),
                                false, clientSageIdInfoDTO.UserSageIdEmail, "",
                                SageIdServiceHelper.GetContextHintForBusinessTokenIfRequested(clientSageIdInfoDTO),
                                false,
                                _textPersonalization.GetPersonalizedText(TextStringIDs.SAGEID_EXPIRED_WARNING_MESSAGE),
                                _webView2EnvironmentLocationPath,
                                clientSageIdInfoDTO.UserSageIdLocale,
                                _keepSessionOpenedWebView2);

                LoggerHelper.WriteDebugLine(LoggerHelper.GetCurrentMethodName(MethodBase.GetCurrentMethod().Name), $"Creating SXS API endpoint client");
                var client = _httpClient;
                // Needed for the same reason as in the role query. The client is shared, so
                // headers from the previous call must not leak into this one.
                client.DefaultRequestHeaders.Clear();
                client.DefaultRequestHeaders.Add("X-Idempotency-Key", Guid.NewGuid().ToString());
                client.DefaultRequestHeaders.Authorization = new AuthenticationHeaderValue("Bearer", connectionToken);
                try
                {
                    string endpoint = $"{GetSXSApiBaseURL()}/businesses/{businessId}/users";
                    var request = new HttpRequestMessage
                    {
                        Method = HttpMethod.Get,
                        RequestUri = new Uri(endpoint),

                    };
                    LoggerHelper.WriteDebugLine(LoggerHelper.GetCurrentMethodName(MethodBase.GetCurrentMethod().Name), $"Sending request. {LoggerHelper.ProcessWebRequest(request, client.DefaultRequestHeaders)}");
                    using (var response = await client.SendAsync(request))
                    {
                        // The same below-300 success rule applies, so the caller sees a
                        // deserialized list for any 2xx reply.
                        if ((int)response.StatusCode < 300)
                        {
                            string sxsUserRoleResponseJSON = await response.Content.ReadAsStringAsync();
                            LoggerHelper.WriteDebugLine(LoggerHelper.GetCurrentMethodName(MethodBase.GetCurrentMethod().Name), $"Response received: {LoggerHelper.ProcessWebResponse(response)}");
                            return JsonConvert.DeserializeObject<List<SXSBusinessUsersResponse>>(sxsUserRoleResponseJSON);
                        }
                        else
                        {
                            // Known error bodies throw through the helper. Anything else reaches
                            // the generic exception with the status code.
                            await SxpErrorResponseHelper.ThrowIfKnownSxpError(response);
                            throw new HttpRequestException($"Unexpected status code of {response.StatusCode}. Message received: " + LoggerHelper.ProcessWebResponse(response));
                        }
                    }
                }
                catch (Exception ex)
                {
                    LoggerHelper.WriteDebugLine(LoggerHelper.GetCurrentMethodName(MethodBase.GetCurrentMethod().Name), $"Unexpected exception during SXS operation: {LoggerHelper.ProcessExceptionForLog(ex)}");
                    throw;
                }
            }
            finally
            {
                _lock.Release();
            }
        }
        /// <summary>
        /// Sends _SXSUserLogin as a JSON body in a POST to {GetSXSApiBaseURL()}/users/login.
        /// userKeys is added as an optional query parameter, and the reply is deserialized as a
        /// single SXSUserLoginResponse.
        /// </summary>
        public async Task<SXSUserLoginResponse> RecordSXSUserLogin(string userKeys, ClientSageIdInfoDTO clientSageIdInfoDTO, SXSUserLogin _SXSUserLogin)
        {
            LoggerHelper.WriteDebugLine(LoggerHelper.GetCurrentMethodName(MethodBase.GetCurrentMethod().Name), $"Starting");
            await _lock.WaitAsync();
            try
            {
                PrepareTokenStorage(clientSageIdInfoDTO.UserSageIdEmail);
                string connectionToken = await SageIdServiceHelper.GetAccessToken(
                                clientSageIdInfoDTO.UserSageIdAppClientID, GetSageIDClientScope(), GetSageIDClientAudience(),
                                SageIdServiceHelper.GetSageIDBaseURL(_sageConnectedBridgeEnvironment, clientSageIdInfoDTO),
                                _tokenStorage,
                                _textPersonalization.GetPersonalizedText(TextStringIDs.SAGEID_WINDOW_TITLE),
                                false, clientSageIdInfoDTO.UserSageIdEmail, "",
                                SageIdServiceHelper.GetContextHintForBusinessTokenIfRequested(clientSageIdInfoDTO),
                                false,
                                _textPersonalization.GetPersonalizedText(TextStringIDs.SAGEID_EXPIRED_WARNING_MESSAGE),
                                _webView2EnvironmentLocationPath,
                                clientSageIdInfoDTO.UserSageIdLocale,
                                _keepSessionOpenedWebView2);

                LoggerHelper.WriteDebugLine(LoggerHelper.GetCurrentMethodName(MethodBase.GetCurrentMethod().Name), $"Creating SXS API endpoint client");
                var client = _httpClient;
                client.DefaultRequestHeaders.Clear();
                client.DefaultRequestHeaders.Add("X-Idempotency-Key", Guid.NewGuid().ToString());
                client.DefaultRequestHeaders.Authorization = new AuthenticationHeaderValue("Bearer", connectionToken);
                try
                {
                    string endpoint = $"{GetSXSApiBaseURL()}/users/login";
                    // A null, empty or whitespace-only userKeys sends no query string at all.
                    // Otherwise the value is percent-encoded. For example, "a b&c" becomes
                    // ?Keys=a%20b%26c, so the ampersand cannot start a second parameter.
                    if (!string.IsNullOrWhiteSpace(userKeys))
                    {
                        endpoint = $"{endpoint}?Keys={Uri.EscapeDataString(userKeys)}";
                    }
                    // StringContent built with Encoding.UTF8 would carry "application/json;
                    // charset=utf-8". The initializer then replaces the Content-Type with a bare
                    // "application/json", so the header has no charset while the bytes stay UTF-8.
                    var request = new HttpRequestMessage
                    {
                        Method = HttpMethod.Post,
                        RequestUri = new Uri(endpoint),

                        Content = new StringContent(JsonConvert.SerializeObject(_SXSUserLogin), Encoding.UTF8, "application/json")
                        {
                            Headers = { ContentType = new MediaTypeHeaderValue("application/json") }
                        }
                    };
                    LoggerHelper.WriteDebugLine(LoggerHelper.GetCurrentMethodName(MethodBase.GetCurrentMethod().Name), $"Sending request. {LoggerHelper.ProcessWebRequest(request, client.DefaultRequestHeaders)}");
                    // The POST carries the idempotency key set above, one per call to this method.
                    using (var response = await client.SendAsync(request))
                    {
                        if ((int)response.StatusCode < 300)
                        {
                            string sxsUserLoginResponseJSON = await response.Content.ReadAsStringAsync();
                            LoggerHelper.WriteDebugLine(LoggerHelper.GetCurrentMethodName(MethodBase.GetCurrentMethod().Name), $"Response received: {LoggerHelper.ProcessWebResponse(response)}");
                            return JsonConvert.DeserializeObject<SXSUserLoginResponse>(sxsUserLoginResponseJSON);
                        }
                        else
                        {
                            // Error handling matches the GET methods: known errors throw from the
                            // helper, and the rest throw a generic HttpRequestException.
                            await SxpErrorResponseHelper.ThrowIfKnownSxpError(response);
                            throw new HttpRequestException($"Unexpected status code of {response.StatusCode}. Message received: " + LoggerHelper.ProcessWebResponse(response));
                        }

                    }
                }
                catch (Exception ex)
                {
                    LoggerHelper.WriteDebugLine(LoggerHelper.GetCurrentMethodName(MethodBase.GetCurrentMethod().Name), $"Unexpected exception during SXS operation: {LoggerHelper.ProcessExceptionForLog(ex)}");
                    throw;
                }
            }
            finally
            {
                _lock.Release();
            }
        }
        /// <summary>
        /// Reads one account with a GET to {GetSXSApiBaseURL()}/accounts/{accountId} and
        /// deserializes the body as a single SXSAccountDataResponse.
        /// </summary>
        public async Task<SXSAccountDataResponse> GetSXSAccountData(Guid accountId, ClientSageIdInfoDTO clientSageIdInfoDTO)
        {
            LoggerHelper.WriteDebugLine(LoggerHelper.GetCurrentMethodName(MethodBase.GetCurrentMethod().Name), $"Starting");
            await _lock.WaitAsync();
            try
            {
                PrepareTokenStorage(clientSageIdInfoDTO.UserSageIdEmail);
                string connectionToken = await SageIdServiceHelper.GetAccessToken(
                                clientSageIdInfoDTO.UserSageIdAppClientID, GetSageIDClientScope(), GetSageIDClientAudience(),
                                SageIdServiceHelper.GetSageIDBaseURL(_sageConnectedBridgeEnvironment, clientSageIdInfoDTO),
                                _tokenStorage,
                                _textPersonalization.GetPersonalizedText(TextStringIDs.SAGEID_WINDOW_TITLE),
                                false, clientSageIdInfoDTO.UserSageIdEmail, "",
                                SageIdServiceHelper.GetContextHintForBusinessTokenIfRequested(clientSageIdInfoDTO),
                                false,
                                _textPersonalization.GetPersonalizedText(TextStringIDs.SAGEID_EXPIRED_WARNING_MESSAGE),
                                _webView2EnvironmentLocationPath,
                                clientSageIdInfoDTO.UserSageIdLocale,
                                _keepSessionOpenedWebView2);

                LoggerHelper.WriteDebugLine(LoggerHelper.GetCurrentMethodName(MethodBase.GetCurrentMethod().Name), $"Creating SXS API endpoint client");
                var client = _httpClient;
                client.DefaultRequestHeaders.Clear();
                client.DefaultRequestHeaders.Add("X-Idempotency-Key", Guid.NewGuid().ToString());
                // The bearer token is the one just fetched for this user, set on the cleared
                // shared client while the lock is held.
                client.DefaultRequestHeaders.Authorization = new AuthenticationHeaderValue("Bearer", connectionToken);
                try
                {
                    string endpoint = $"{GetSXSApiBaseURL()}/accounts/{accountId}";
                    var request = new HttpRequestMessage
                    {
                        Method = HttpMethod.Get,
                        RequestUri = new Uri(endpoint),

                    };
                    LoggerHelper.WriteDebugLine(LoggerHelper.GetCurrentMethodName(MethodBase.GetCurrentMethod().Name), $"Sending request. {LoggerHelper.ProcessWebRequest(request, client.DefaultRequestHeaders)}");
                    using (var response = await client.SendAsync(request))
                    {
                        // The below-300 rule again. The JSON is read only on this branch, and
                        // error bodies are left to the helper and the logger.
                        if ((int)response.StatusCode < 300)
                        {
                            string sxsUserLoginResponseJSON = await response.Content.ReadAsStringAsync();
                            LoggerHelper.WriteDebugLine(LoggerHelper.GetCurrentMethodName(MethodBase.GetCurrentMethod().Name), $"Response received: {LoggerHelper.ProcessWebResponse(response)}");
                            return JsonConvert.DeserializeObject<SXSAccountDataResponse>(sxsUserLoginResponseJSON);
                        }
                        else
                        {
                            // An unknown error status ends with an HttpRequestException, which the
                            // catch below logs and rethrows.
                            await SxpErrorResponseHelper.ThrowIfKnownSxpError(response);
                            throw new HttpRequestException($"Unexpected status code of {response.StatusCode}. Message received: " + LoggerHelper.ProcessWebResponse(response));
                        }

                    }
                }
                catch (Exception ex)
                {
                    LoggerHelper.WriteDebugLine(LoggerHelper.GetCurrentMethodName(MethodBase.GetCurrentMethod().Name), $"Unexpected exception during SXS operation: {LoggerHelper.ProcessExceptionForLog(ex)}");
                    throw;
                }
            }
            finally
            {
                _lock.Release();
            }
        }
        /// <summary>
        /// Removes a user from a business with a DELETE. It uses GetConnectedBridgeV1BaseURL
        /// instead of GetSXSApiBaseURL and polls while the server answers 202. It only ever returns
        /// true, and every other outcome surfaces as an exception.
        /// </summary>
        public async Task<bool> UnlinkSXSUserFromBusiness(Guid businessId, Guid businessUserId, ClientSageIdInfoDTO clientSageIdInfoDTO)
        {
            LoggerHelper.WriteDebugLine(LoggerHelper.GetCurrentMethodName(MethodBase.GetCurrentMethod().Name), $"Starting");
            await _lock.WaitAsync();
            try
            {
                PrepareTokenStorage(clientSageIdInfoDTO.UserSageIdEmail);
                string connectionToken = await SageIdServiceHelper.GetAccessToken(
                                clientSageIdInfoDTO.UserSageIdAppClientID, GetSageIDClientScope(), GetSageIDClientAudience(),
                                SageIdServiceHelper.GetSageIDBaseURL(_sageConnectedBridgeEnvironment, clientSageIdInfoDTO),
                                _tokenStorage,
                                _textPersonalization.GetPersonalizedText(TextStringIDs.SAGEID_WINDOW_TITLE),
                                false, clientSageIdInfoDTO.UserSageIdEmail, "",
                                SageIdServiceHelper.GetContextHintForBusinessTokenIfRequested(clientSageIdInfoDTO),
                                false,
                                _textPersonalization.GetPersonalizedText(TextStringIDs.SAGEID_EXPIRED_WARNING_MESSAGE),
                                _webView2EnvironmentLocationPath,
                                clientSageIdInfoDTO.UserSageIdLocale,
                                _keepSessionOpenedWebView2);

                LoggerHelper.WriteDebugLine(LoggerHelper.GetCurrentMethodName(MethodBase.GetCurrentMethod().Name), $"Creating SXS API endpoint client");
                var client = _httpClient;
                client.DefaultRequestHeaders.Clear();
                client.DefaultRequestHeaders.Add("X-Idempotency-Key", Guid.NewGuid().ToString());
                // The token and idempotency key are set once, before the retry loop. Every retried
                // DELETE therefore carries the same key and the same token, with no refresh
                // between attempts.
                client.DefaultRequestHeaders.Authorization = new AuthenticationHeaderValue("Bearer", connectionToken);
                try
                {
                    // Built by concatenation, with capitalized path segments, giving
                    // {base}/Businesses/{businessId}/Users/{businessUserId}, each Guid in its
                    // default hyphenated form.
                    string endpoint = GetConnectedBridgeV1BaseURL() + "/Businesses/" + businessId + "/Users/" + businessUserId;
                    LoggerHelper.WriteDebugLine(LoggerHelper.GetCurrentMethodName(MethodBase.GetCurrentMethod().Name), $"Creating ExponentialBackoffHelper");

                    // Create the exponential backoff helper
                    var backoff = new ExponentialBackoffHelper(MAX_RETRY_ATTEMPTS, INITIAL_DELAY_MS, MAX_DELAY_MS);
                    // The loop ends only by return or by an exception. No attempt counter is kept
                    // here, so any cap on repeated 202 replies has to come from backoff.Delay and
                    // the limits passed to its constructor.
                    LoggerHelper.WriteDebugLine(LoggerHelper.GetCurrentMethodName(MethodBase.GetCurrentMethod().Name), $"Sending loop");
                    while (true)
                    {
                        // A new HttpRequestMessage is built on each pass because HttpClient
                        // refuses to send the same message instance twice.
                        var request = new HttpRequestMessage
                        {
                            Method = HttpMethod.Delete,
                            RequestUri = new Uri(endpoint),

                        };
                        LoggerHelper.WriteDebugLine(LoggerHelper.GetCurrentMethodName(MethodBase.GetCurrentMethod().Name), $"Sending request. {LoggerHelper.ProcessWebRequest(request, client.DefaultRequestHeaders)}");
                        using (var response = await client.SendAsync(request))
                        {
                            // Only 204 counts as success here, stricter than the below-300 rule of
                            // the other methods. A 200 reply would go to the error branch and
                            // throw.
                            if (response.StatusCode == System.Net.HttpStatusCode.NoContent)
                            {
                                string responseData = await response.Content.ReadAsStringAsync();
                                LoggerHelper.WriteDebugLine(LoggerHelper.GetCurrentMethodName(MethodBase.GetCurrentMethod().Name), $"Response received: {LoggerHelper.ProcessWebResponse(response)}");
                                return true;
                            }
                            else if (response.StatusCode == System.Net.HttpStatusCode.Accepted)
                            {
                                // A 202 means the server accepted the delete but has not finished,
                                // so the code waits for the next backoff delay and loops to send a
                                // fresh DELETE.
                                LoggerHelper.WriteDebugLine(LoggerHelper.GetCurrentMethodName(MethodBase.GetCurrentMethod().Name), $"Received Accepted (202) status, retrying...");
                                await backoff.Delay();
                                continue;
                            }
                            else
                            {
                                // Any status other than 204 or 202 stops the loop, through the
                                // helper's known-error exception or the generic
                                // HttpRequestException.
                                await SxpErrorResponseHelper.ThrowIfKnownSxpError(response);
                                throw new HttpRequestException($"Unexpected status code of {response.StatusCode}. Message received: " + LoggerHelper.ProcessWebResponse(response));
                            }
                        }
                    }
                }
                catch (Exception ex)
                {
                    // Also catches whatever backoff.Delay throws, so an exception that ends the
                    // retries is logged before it propagates.
                    LoggerHelper.WriteDebugLine(LoggerHelper.GetCurrentMethodName(MethodBase.GetCurrentMethod().Name), $"Unexpected exception during SXS operation: {LoggerHelper.ProcessExceptionForLog(ex)}");
                    throw;
                }
            }
            finally
            {
                // The lock is held through every backoff delay, so other calls on this instance
                // wait until the unlink finishes or fails.
                _lock.Release();
            }
        }
    }
}

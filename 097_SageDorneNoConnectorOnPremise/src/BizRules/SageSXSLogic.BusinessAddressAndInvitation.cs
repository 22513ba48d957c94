/*
 * Creates and deletes business addresses and creates business user invitations through the SXS
 * HTTP API. Each of the three methods follows the same sequence. It holds `_lock` for the whole
 * call and prepares `_tokenStorage` for the user's email. It then gets a bearer token, resets the
 * default headers of the shared `_httpClient`, and sends one request built for that call. Finally
 * it turns the status code into a return value or an exception. Because the default headers live
 * on the shared client, holding the lock keeps one of these methods from replacing another's token
 * or idempotency key while a request is in flight.
 */
using System;

using Newtonsoft.Json;

using Sage.DorneNo.Connector.OnPremise.BizRules.DTO;
using Sage.DorneNo.Connector.OnPremise.BizRules.Helpers;
using Sage.DorneNo.Connector.OnPremise.BizRules.Models;
using Sage.DorneNo.Connector.OnPremise.TextPersonalization;

using WelreVo.NetStandard20;

using System.Net;
using System.Net.Http;
using System.Net.Http.Headers;
using System.Security.Cryptography;
using System.Text;
using System.Threading.Tasks;
using System.Diagnostics.CodeAnalysis;

namespace Sage.DorneNo.Connector.OnPremise.BizRules
{
    public partial class SageSXSLogic : IDisposable
    {
        /// <summary>
        /// Posts the address as JSON to the business's addresses collection and returns the `Id`
        /// field of the response body as a GUID. There is a single attempt: any status of 300 or
        /// more ends in an exception.
        /// </summary>
        public async Task<Guid> CreateSXSBusinessAddress(Guid businessId, ClientSageIdInfoDTO clientSageIdInfoDTO, SXSBusinessAddress _SXSBusinessAddressData)
        {
            LoggerHelper.WriteDebugLine(LoggerHelper.GetCurrentMethodName(), "Starting");
            // The lock is taken before token storage and the shared client are touched. It is
            // freed only in the outer `finally`, so failures in token acquisition, serialization
            // or sending still release it.
            await _lock.WaitAsync();
            try
            {
                // Token storage is pointed at this user before `GetAccessToken` receives
                // `_tokenStorage`, so the two calls must stay in this order.
                PrepareTokenStorage(clientSageIdInfoDTO.UserSageIdEmail);
                // Besides client ID, scope, audience and base URL, the helper is given the
                // personalized window title and expired-session warning text, the WebView2
                // environment path, the user's locale and the keep-session flag.
                string accessToken = await SageIdServiceHelper.GetAccessToken(clientSageIdInfoDTO.UserSageIdAppClientID,
                    GetSageIDClientScope(), GetSageIDClientAudience(),
                    SageIdServiceHelper.GetSageIDBaseURL(_sageConnectedBridgeEnvironment, clientSageIdInfoDTO),
                    _tokenStorage,
                    _textPersonalization.GetPersonalizedText(TextStringIDs.SAGEID_WINDOW_TITLE), // This could be replaced by SAGEID_WINDOW_TITLE_EXPIRED for a more specific scenario
                    false, clientSageIdInfoDTO.UserSageIdEmail, "", SageIdServiceHelper.GetContextHintForBusinessTokenIfRequested(clientSageIdInfoDTO), false,
                    _textPersonalization.GetPersonalizedText(TextStringIDs.SAGEID_EXPIRED_WARNING_MESSAGE),
                    _webView2EnvironmentLocationPath, clientSageIdInfoDTO.UserSageIdLocale, _keepSessionOpenedWebView2);

                LoggerHelper.WriteDebugLine(LoggerHelper.GetCurrentMethodName(), "Creating SXS API endpoint client");
                HttpClient sxsApiClient = _httpClient;
                // Clearing drops the key and token left by the previous call on the same client.
                // Without it, `Add` would append a second `X-Idempotency-Key` value.
                sxsApiClient.DefaultRequestHeaders.Clear();
                // A new GUID is generated on every call, so repeating this method sends a
                // different key each time.
                sxsApiClient.DefaultRequestHeaders.Add("X-Idempotency-Key", Guid.NewGuid().ToString());
                sxsApiClient.DefaultRequestHeaders.Authorization = new AuthenticationHeaderValue("Bearer", accessToken);

                try
                {
                    // Produces `{base}/businesses/{businessId}/addresses`, with the GUID in its
                    // default hyphenated 36-character form.
                    string endpoint = GetSXSApiBaseURL() + "/businesses/" + businessId.ToString() + "/addresses";

                    // Create fresh HttpRequestMessage for each request
                    HttpRequestMessage request = new HttpRequestMessage
                    {
                        Method = HttpMethod.Post,
                        RequestUri = new Uri(endpoint),
                        // Using Newtonsoft.Json serializer because it's the same one the rest of this code/Interface is using for serialization and deserialization 
                        Content = new StringContent(JsonConvert.SerializeObject(_SXSBusinessAddressData), Encoding.UTF8, "application/json")
                        {
                            Headers = { ContentType = new MediaTypeHeaderValue("application/json") }
                        }
                    };

                    // The client's default headers are logged alongside the request because the
                    // token and idempotency key are set there, not on the request itself.
                    LoggerHelper.WriteDebugLine(LoggerHelper.GetCurrentMethodName(), "Sending request. " + LoggerHelper.ProcessWebRequest(request, sxsApiClient.DefaultRequestHeaders));

                    // NO accepted retry here
                    using (HttpResponseMessage response = await sxsApiClient.SendAsync(request))
                    {
                        // Every code below 300 counts as success, for example 200 or 201. The body
                        // is then expected to carry an `Id` field.
                        if ((int)response.StatusCode < 300)
                        {
                            string responseText = await response.Content.ReadAsStringAsync();
                            LoggerHelper.WriteDebugLine(LoggerHelper.GetCurrentMethodName(), "Response received: " + LoggerHelper.ProcessWebResponse(response));
                            // The body is read through dynamic member access. An `Id` that does
                            // not parse as a GUID makes `Guid.Parse` throw, which the catch below
                            // logs and rethrows.
                            dynamic SXSAccountInvitationResponse = JsonConvert.DeserializeObject(responseText);
                            return Guid.Parse((string)SXSAccountInvitationResponse.Id);
                        }
                        else
                        {
                            // The helper gets the first chance to throw a more specific error for
                            // the response. If it returns, a generic `HttpRequestException`
                            // carrying the status and the logged response is thrown instead.
                            await SxpErrorResponseHelper.ThrowIfKnownSxpError(response);
                            throw new HttpRequestException($"Unexpected status code of {response.StatusCode}. Message received: " + LoggerHelper.ProcessWebResponse(response));
                        }
                    }
                }
                catch (Exception ex)
                {
                    // Capture full exception details for troubleshooting in production
                    LoggerHelper.WriteDebugLine(LoggerHelper.GetCurrentMethodName(), "Unexpected exception during SXS operation: " + LoggerHelper.ProcessExceptionForLog(ex));
                    // Rethrowing with `throw;` keeps the original exception type and stack after
                    // logging, so callers see the real failure.
                    throw;
                }
            }
            finally
            {
                // Runs on every exit path, including the return inside the `using` block and
                // rethrown exceptions.
                _lock.Release();
            }
        }

        /// <summary>
        /// Sends a DELETE for one address of the business and returns true when the status is below
        /// 300. Failures arrive as exceptions, so the method never returns false.
        /// </summary>
        public async Task<bool> DeleteSXSBusinessAddress(Guid businessId, Guid businessAddressId, ClientSageIdInfoDTO clientSageIdInfoDTO)
        {
            LoggerHelper.WriteDebugLine(LoggerHelper.GetCurrentMethodName(), "Starting");
            await _lock.WaitAsync();
            try
            {
                PrepareTokenStorage(clientSageIdInfoDTO.UserSageIdEmail);
                string accessToken = await SageIdServiceHelper.GetAccessToken(clientSageIdInfoDTO.UserSageIdAppClientID,
                    GetSageIDClientScope(), GetSageIDClientAudience(),
                    SageIdServiceHelper.GetSageIDBaseURL(_sageConnectedBridgeEnvironment, clientSageIdInfoDTO),
                    _tokenStorage,
                    _textPersonalization.GetPersonalizedText(TextStringIDs.SAGEID_WINDOW_TITLE), // This could be replaced by SAGEID_WINDOW_TITLE_EXPIRED for a more specific scenario
                    false, clientSageIdInfoDTO.UserSageIdEmail, "", SageIdServiceHelper.GetContextHintForBusinessTokenIfRequested(clientSageIdInfoDTO), false,
                    _textPersonalization.GetPersonalizedText(TextStringIDs.SAGEID_EXPIRED_WARNING_MESSAGE),
                    _webView2EnvironmentLocationPath, clientSageIdInfoDTO.UserSageIdLocale, _keepSessionOpenedWebView2);

                LoggerHelper.WriteDebugLine(LoggerHelper.GetCurrentMethodName(), "Creating SXS API endpoint client");
                HttpClient sxsApiClient = _httpClient;
                sxsApiClient.DefaultRequestHeaders.Clear();
                sxsApiClient.DefaultRequestHeaders.Add("X-Idempotency-Key", Guid.NewGuid().ToString());
                sxsApiClient.DefaultRequestHeaders.Authorization = new AuthenticationHeaderValue("Bearer", accessToken);

                try
                {
                    // Produces `{base}/businesses/{businessId}/addresses/{businessAddressId}`.
                    // There is no body, so no content headers are set.
                    string endpoint = GetSXSApiBaseURL() + "/businesses/" + businessId.ToString() + "/addresses/" + businessAddressId.ToString();

                    // Create fresh HttpRequestMessage for each request
                    HttpRequestMessage request = new HttpRequestMessage
                    {
                        Method = HttpMethod.Delete,
                        RequestUri = new Uri(endpoint),
                    };

                    LoggerHelper.WriteDebugLine(LoggerHelper.GetCurrentMethodName(), "Sending request. " + LoggerHelper.ProcessWebRequest(request, sxsApiClient.DefaultRequestHeaders));

                    // NO accepted retry here 
                    using (HttpResponseMessage response = await sxsApiClient.SendAsync(request))
                    {
                        // Any status below 300, such as 200 or 204, is accepted. The response is
                        // only logged; nothing from it is returned.
                        if ((int)response.StatusCode < 300)
                        {
                            string responseText = await response.Content.ReadAsStringAsync();
                            LoggerHelper.WriteDebugLine(LoggerHelper.GetCurrentMethodName(), "Response received: " + LoggerHelper.ProcessWebResponse(response));
                        }
                        else
                        {
                            // Same error mapping as the address creation: known SXS errors first,
                            // then a generic `HttpRequestException`.
                            await SxpErrorResponseHelper.ThrowIfKnownSxpError(response);
                            throw new HttpRequestException($"Unexpected status code of {response.StatusCode}. Message received: " + LoggerHelper.ProcessWebResponse(response));
                        }
                    }
                }
                catch (Exception ex)
                {
                    // Capture full exception details for troubleshooting in production
                    LoggerHelper.WriteDebugLine(LoggerHelper.GetCurrentMethodName(), "Unexpected exception during SXS operation: " + LoggerHelper.ProcessExceptionForLog(ex));
                    throw;
                }

                // Reached only when the `try` block above completed without throwing.
                return true;
            }
            finally
            {
                _lock.Release();
            }
        }

        /// <summary>
        /// Posts the invitation as JSON to the business's user-invitations endpoint. A 202 response
        /// makes it wait and post again. It returns the `Token` of a 201 response as a GUID, or
        /// `Guid.Empty` when there is no token or on 204.
        /// </summary>
        public async Task<Guid> CreateSXSBusinessInvitation(Guid businessId, ClientSageIdInfoDTO clientSageIdInfoDTO, SXSBusinessInvitation _SXSBusinessInvitationData)
        {
            LoggerHelper.WriteDebugLine(LoggerHelper.GetCurrentMethodName(), "Starting");
            await _lock.WaitAsync();
            try
            {
                PrepareTokenStorage(clientSageIdInfoDTO.UserSageIdEmail);
                string accessToken = await SageIdServiceHelper.GetAccessToken(clientSageIdInfoDTO.UserSageIdAppClientID,
                    GetSageIDClientScope(), GetSageIDClientAudience(),
                    SageIdServiceHelper.GetSageIDBaseURL(_sageConnectedBridgeEnvironment, clientSageIdInfoDTO),
                    _tokenStorage,
                    _textPersonalization.GetPersonalizedText(TextStringIDs.SAGEID_WINDOW_TITLE), // This could be replaced by SAGEID_WINDOW_TITLE_EXPIRED for a more specific scenario
                    false, clientSageIdInfoDTO.UserSageIdEmail, "", SageIdServiceHelper.GetContextHintForBusinessTokenIfRequested(clientSageIdInfoDTO), false,
                    _textPersonalization.GetPersonalizedText(TextStringIDs.SAGEID_EXPIRED_WARNING_MESSAGE),
                    _webView2EnvironmentLocationPath, clientSageIdInfoDTO.UserSageIdLocale, _keepSessionOpenedWebView2);

                LoggerHelper.WriteDebugLine(LoggerHelper.GetCurrentMethodName(), "Creating SXS API endpoint client");
                HttpClient sxsApiClient = _httpClient;
                sxsApiClient.DefaultRequestHeaders.Clear();
                // The key is set once, before the retry loop, so every repeated POST within this
                // call carries the same `X-Idempotency-Key`.
                sxsApiClient.DefaultRequestHeaders.Add("X-Idempotency-Key", Guid.NewGuid().ToString());
                sxsApiClient.DefaultRequestHeaders.Authorization = new AuthenticationHeaderValue("Bearer", accessToken);

                try
                {
                    // Produces `{base}/businesses/{businessId}/invitations/user`.
                    string endpoint = GetSXSApiBaseURL() + "/businesses/" + businessId.ToString() + "/invitations/user";
                    LoggerHelper.WriteDebugLine(LoggerHelper.GetCurrentMethodName(), "Creating ExponentialBackoffHelper");
                    // Built once per call, so its attempt count and growing delay carry over
                    // between loop passes. How waiting ends once `MAX_RETRY_ATTEMPTS` is used up
                    // is decided inside the helper's `Delay`.
                    ExponentialBackoffHelper backoff = new ExponentialBackoffHelper(MAX_RETRY_ATTEMPTS, INITIAL_DELAY_MS, MAX_DELAY_MS);

                    LoggerHelper.WriteDebugLine(LoggerHelper.GetCurrentMethodName(), "Sending loop");
                    // The loop has no exit condition of its own; it ends only by a return or an
                    // exception.
                    while (true)
                    {
                        // Create fresh HttpRequestMessage for each request
                        HttpRequestMessage request = new HttpRequestMessage
                        {
                            Method = HttpMethod.Post,
                            RequestUri = new Uri(endpoint),
                            // Using Newtonsoft.Json serializer because it's the same one the rest of this code/Interface is using for serialization and deserialization 
                            Content = new StringContent(JsonConvert.SerializeObject(_SXSBusinessInvitationData), Encoding.UTF8, "application/json")
                            {
                                Headers = { ContentType = new MediaTypeHeaderValue("application/json") }
                            }
                        };

                        // Logged on every pass, so each retry appears separately in the log.
                        LoggerHelper.WriteDebugLine(LoggerHelper.GetCurrentMethodName(), "Sending request. " + LoggerHelper.ProcessWebRequest(request, sxsApiClient.DefaultRequestHeaders));

                        // In this case we are checking Accepted as a top-level response because the documentation refers to this POST endpoint as potentially returning this result
                        using (HttpResponseMessage response = await sxsApiClient.SendAsync(request))
                        {
                            // Only 201 counts as created here. Unlike the address methods, a 200
                            // falls to the final branch and is thrown. Outcomes: 201 gives the
                            // token or `Guid.Empty`, 202 waits and repeats, 204 gives
                            // `Guid.Empty`, and anything else throws.
                            if (response.StatusCode == HttpStatusCode.Created)
                            {
                                string responseText = await response.Content.ReadAsStringAsync();
                                LoggerHelper.WriteDebugLine(LoggerHelper.GetCurrentMethodName(), "Response received: " + LoggerHelper.ProcessWebResponse(response));
                                dynamic SXSAccountInvitationResponse = JsonConvert.DeserializeObject(responseText);
                                // A `Token` that compares equal to null yields `Guid.Empty`, the
                                // same value as the 204 case. Callers cannot tell the two apart
                                // from the return value alone.
                                if (SXSAccountInvitationResponse.Token == null)
                                {
                                    return Guid.Empty;
                                }
                                else
                                {
                                    // A token that is not a GUID string makes the parse throw,
                                    // which the outer catch logs and rethrows.
                                    return Guid.Parse((string)SXSAccountInvitationResponse.Token);
                                }
                            }
                            else if (response.StatusCode == HttpStatusCode.Accepted)
                            {
                                LoggerHelper.WriteDebugLine(LoggerHelper.GetCurrentMethodName(), "Received Accepted (202) status, retrying...");
                                // After the wait, `continue` starts a new pass that builds a fresh
                                // request message. `HttpClient` does not accept sending the same
                                // message instance twice.
                                await backoff.Delay();
                                continue;
                            }
                            else if (response.StatusCode == HttpStatusCode.NoContent)
                            {
                                LoggerHelper.WriteDebugLine(LoggerHelper.GetCurrentMethodName(), "Received NoContent (204). Invitation already accepted");
                                // 204 ends the loop without a token, returning the same empty GUID
                                // as a 201 response without one.
                                return Guid.Empty;
                            }
                            else
                            {
                                await SxpErrorResponseHelper.ThrowIfKnownSxpError(response);
                                // Reached for every status other than 201, 202 and 204, including
                                // other 2xx codes.
                                throw new HttpRequestException($"Unexpected status code of {response.StatusCode}. Message received: " + LoggerHelper.ProcessWebResponse(response));
                            }
                        }
                    }
                }
                catch (Exception ex)
                {
                    // Capture full exception details for troubleshooting in production
                    LoggerHelper.WriteDebugLine(LoggerHelper.GetCurrentMethodName(), "Unexpected exception during SXS operation: " + LoggerHelper.ProcessExceptionForLog(ex));
                    // Rethrows after logging, keeping the original exception type.
                    throw;
                }
            }
            finally
            {
                // Released on every exit path, including returns from inside the retry loop.
                _lock.Release();
            }
        }
    }
}

/*
 * Sends three requests to the SXS API for a SageID user: accepting an account invitation, inviting
 * an employee to a business, and changing a business user's roles. Each public method takes the
 * shared _lock, prepares token storage, gets a bearer token from
 * SageIdServiceHelper.GetAccessToken and rewrites the default headers of the shared _httpClient.
 * It then sends its request in a loop that waits through ExponentialBackoffHelper and resends on
 * 202 Accepted. A success status returns a result; other statuses go to SxpErrorResponseHelper or
 * become an HttpRequestException, and the lock is released in a finally block.
 */
using CallaBex.S50.WizardBase;
using System;
using System.Threading.Tasks;
using System.Diagnostics.CodeAnalysis;
using System.Net.Http;
using System.Net.Http.Headers;
using System.Text;
using System.Security.Authentication;
using Newtonsoft.Json;
using System.Net;
using WelreVo.NetStandard20.Interfaces;
using System.Security.Cryptography;
using Sage.DorneNo.Connector.OnPremise.BizRules.DTO;
using Sage.DorneNo.Connector.OnPremise.BizRules.Helpers;
using Sage.DorneNo.Connector.OnPremise.BizRules.Models;
using Sage.DorneNo.Connector.OnPremise.TextPersonalization;
using System.Diagnostics.Eventing.Reader;


namespace Sage.DorneNo.Connector.OnPremise.BizRules
{
    public partial class SageSXSLogic : IDisposable
    {
        #region Public
        #region Accept Account Invitation
        /// <summary>
        /// Accepts a user invitation to join an existing SXS business.
        /// </summary>
        /// <param name="businessId">Identifies the business receiving an invitation.</param>
        /// <param name="clientSageIdInfoDTO">SageId info</param>
        /// <param name="invitationToken">A secret invitation token supplied by the business owner via email delivery service.</param>
        /// <param name="_SXSAccountInvitationAcceptData">Any user information that will be persisted as information about this user.</param>
        /// <returns>True if an invitation is successfully accepted</returns>
        public async Task<bool> AcceptSXSAccountInvitation(Guid businessId, ClientSageIdInfoDTO clientSageIdInfoDTO, string invitationToken, SXSAccountInvitationAccept _SXSAccountInvitationAcceptData)
        {
            LoggerHelper.WriteDebugLine(LoggerHelper.GetCurrentMethodName("AcceptSXSAccountInvitation"), "Starting");

            // The lock is taken before any token or header work because _httpClient's
            // DefaultRequestHeaders are shared state that every method here clears and rewrites.
            // Without it, two concurrent calls could send each other's bearer token or idempotency
            // key. It is awaited outside the try, so the finally only releases a lock that this
            // call actually acquired.
            await _lock.WaitAsync();
            try
            {
                // Must run before GetAccessToken below, which is handed _tokenStorage after this
                // call has prepared it from the caller's SageID email.
                PrepareTokenStorage(clientSageIdInfoDTO.UserSageIdEmail);

                // A failure while getting the token leaves the method directly, without the inner
                // catch's log line, but the outer finally still releases the lock.
                string _businessToken = await SageIdServiceHelper.GetAccessToken(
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

                LoggerHelper.WriteDebugLine(LoggerHelper.GetCurrentMethodName("AcceptSXSAccountInvitation"), "Creating SXS API endpoint client");
                var client = _httpClient;
                // Clearing comes first because the same client instance is reused by every call.
                // The idempotency key is created once per method call, before the retry loop, so
                // every resend after a 202 carries the same key as the first attempt.
                client.DefaultRequestHeaders.Clear();
                client.DefaultRequestHeaders.Add("X-Idempotency-Key", Guid.NewGuid().ToString());
                client.DefaultRequestHeaders.Authorization = new AuthenticationHeaderValue("Bearer", _businessToken);

                try
                {
                    var endpoint = GetSXSApiBaseURL() + "/accounts/invitations/user/" + invitationToken + "/accept";

                    LoggerHelper.WriteDebugLine(LoggerHelper.GetCurrentMethodName("AcceptSXSAccountInvitation"), "Creating ExponentialBackoffHelper");
                    // One backoff instance serves the whole loop, so successive 202 responses
                    // share its state. How the delays grow, and what happens after
                    // MAX_RETRY_ATTEMPTS, is decided inside ExponentialBackoffHelper.
                    var backoff = new ExponentialBackoffHelper(MAX_RETRY_ATTEMPTS, INITIAL_DELAY_MS, MAX_DELAY_MS);

                    LoggerHelper.WriteDebugLine(LoggerHelper.GetCurrentMethodName("AcceptSXSAccountInvitation"), "Sending loop");
                    // The loop ends only by a return on a success status or by an exception; 202
                    // is the only status that repeats it.
                    while (true)
                    {
                        // A new HttpRequestMessage is built on each pass because HttpClient will
                        // not send the same request message twice. The body is reserialized from
                        // the same data each time.
                        var request = new HttpRequestMessage
                        {
                            Method = HttpMethod.Put,
                            RequestUri = new Uri(endpoint),
                            Content = new StringContent(JsonConvert.SerializeObject(_SXSAccountInvitationAcceptData), Encoding.UTF8, "application/json")
                            {
                                Headers = { ContentType = new MediaTypeHeaderValue("application/json") }
                            }
                        };

                        // ProcessWebRequest also receives the client's default headers, since the
                        // idempotency key and Authorization header live there rather than on the
                        // request message.
                        LoggerHelper.WriteDebugLine(LoggerHelper.GetCurrentMethodName("AcceptSXSAccountInvitation"), "Sending request. " + LoggerHelper.ProcessWebRequest(request,client.DefaultRequestHeaders));
                        // Disposing the response at the end of each pass frees it before the next
                        // retry is sent.
                        using (var response = await client.SendAsync(request))
                        {
                            // Here 200, 201 and 204 all count as an accepted invitation; any body
                            // is read and discarded, and the result is simply true.
                            if (response.StatusCode == HttpStatusCode.OK || response.StatusCode == HttpStatusCode.Created || response.StatusCode == HttpStatusCode.NoContent)
                            {
                                await response.Content.ReadAsStringAsync();
                                LoggerHelper.WriteDebugLine(LoggerHelper.GetCurrentMethodName("AcceptSXSAccountInvitation"), "Response received: " + LoggerHelper.ProcessWebResponse(response));
                                return true;
                            }
                            else if (response.StatusCode == HttpStatusCode.Accepted)
                            {
                                LoggerHelper.WriteDebugLine(LoggerHelper.GetCurrentMethodName("AcceptSXSAccountInvitation"), "Received Accepted (202) status, retrying...");
                                // The retry waits first and then resends with the unchanged
                                // idempotency key, so the server sees a repeat of the same
                                // operation.
                                await backoff.Delay();
                                continue;
                            }
                            else
                            {
                                 // ThrowIfKnownSxpError gets the first chance to turn the response
                                 // into a specific exception. If it returns, the generic
                                 // HttpRequestException below reports the status code and the
                                 // processed response text.
                                 await SxpErrorResponseHelper.ThrowIfKnownSxpError(response);
                                 throw new HttpRequestException($"Unexpected status code of {response.StatusCode}. Message received: " + LoggerHelper.ProcessWebResponse(response));
                            }
                        }
                    }
                }
                catch (Exception ex)
                {
                    // This catch covers only the send loop, including the exceptions thrown for
                    // error statuses just above. The bare throw rethrows the original exception
                    // with its stack trace after logging.
                    LoggerHelper.WriteDebugLine(LoggerHelper.GetCurrentMethodName("AcceptSXSAccountInvitation"), "Unexpected exception during SXS operation: " + LoggerHelper.ProcessExceptionForLog(ex));
                    throw;
                }
            }
            finally
            {
                // Runs on every exit, whether by return from inside the loop or by exception, so
                // the next caller waiting on _lock can proceed.
                _lock.Release();
            }
        }

        #endregion

        #region Create SXS Business Invitation For Employee
        /// <summary>
        /// Creates an invitation for new employee to join an existing SXS business. Employees are not directly 
        /// co-owned by any SXS business, but are instead shared with an existing SXS business in a similar manner to external user invitations.
        /// </summary>
        /// <param name="businessId">Identifies the business to which a new employee invitation will be issued.</param>
        /// <param name="clientSageIdInfoDTO">SageId info</param>
        /// <param name="_SXSBusinessInvitationData">Contains the information needed to invite the new user.</param>
        /// <returns>Guid of an SXS businessUser representing the now-invited employee; new businessUsers are invited by default</returns>
        /// <exception cref="T:System.ArgumentException">Thrown if the Locale of <paramref name="_SXSBusinessInvitationData"/> is not null.</exception>
        public async Task<Guid> CreateSXSBusinessInvitationForEmployee(Guid businessId, ClientSageIdInfoDTO clientSageIdInfoDTO, SXSBusinessInvitation _SXSBusinessInvitationData)
        {
            LoggerHelper.WriteDebugLine(LoggerHelper.GetCurrentMethodName("CreateSXSBusinessInvitationForEmployee"), "Starting");

            // The Locale check runs before the lock and token work, so bad input fails at once
            // without signing in or calling the API. Any non-null Locale is rejected, including an
            // empty string.
            if (_SXSBusinessInvitationData.Locale != null){ throw new ArgumentException("Locale property is not supported when inviting an employee. The locale will be set based on the business settings."); }

            // The lock is held from token acquisition through the last retry, as in
            // AcceptSXSAccountInvitation.
            await _lock.WaitAsync();
            try
            {
                PrepareTokenStorage(clientSageIdInfoDTO.UserSageIdEmail);

                string _businessToken = await SageIdServiceHelper.GetAccessToken(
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

                LoggerHelper.WriteDebugLine(LoggerHelper.GetCurrentMethodName("CreateSXSBusinessInvitationForEmployee"), "Creating SXS API endpoint client");
                var client = _httpClient;
                client.DefaultRequestHeaders.Clear();
                // One key covers every POST made by this call, so a resend after 202 presents the
                // server with the same key as the first POST.
                client.DefaultRequestHeaders.Add("X-Idempotency-Key", Guid.NewGuid().ToString());
                client.DefaultRequestHeaders.Authorization = new AuthenticationHeaderValue("Bearer", _businessToken);

                try
                {
                    // For a business Guid b, the URL becomes the SXS base URL followed by
                    // /businesses/b/invitations/employee, where Guid.ToString() gives the
                    // hyphenated 36-character form.
                    var endpoint = GetSXSApiBaseURL() + "/businesses/" + businessId.ToString() + "/invitations/employee";

                    LoggerHelper.WriteDebugLine(LoggerHelper.GetCurrentMethodName("CreateSXSBusinessInvitationForEmployee"), "Creating ExponentialBackoffHelper");
                    var backoff = new ExponentialBackoffHelper(MAX_RETRY_ATTEMPTS, INITIAL_DELAY_MS, MAX_DELAY_MS);

                    LoggerHelper.WriteDebugLine(LoggerHelper.GetCurrentMethodName("CreateSXSBusinessInvitationForEmployee"), "Sending loop");
                    while (true)
                    {
                        var request = new HttpRequestMessage
                        {
                            Method = HttpMethod.Post,
                            RequestUri = new Uri(endpoint),
                            Content = new StringContent(JsonConvert.SerializeObject(_SXSBusinessInvitationData), Encoding.UTF8, "application/json")
                            {
                                Headers = { ContentType = new MediaTypeHeaderValue("application/json") }
                            }
                        };

                        LoggerHelper.WriteDebugLine(LoggerHelper.GetCurrentMethodName("CreateSXSBusinessInvitationForEmployee"), "Sending request. " + LoggerHelper.ProcessWebRequest(request, client.DefaultRequestHeaders));
                        using (var response = await client.SendAsync(request))
                        {
                            // Only 201 Created yields an id here; a 200 is not treated as success
                            // and falls through to the error branch.
                            if (response.StatusCode == HttpStatusCode.Created)
                            {
                                var responseBody = await response.Content.ReadAsStringAsync();
                                LoggerHelper.WriteDebugLine(LoggerHelper.GetCurrentMethodName("CreateSXSBusinessInvitationForEmployee"), "Response received: " + LoggerHelper.ProcessWebResponse(response));

                                // The body is read as a dynamic JSON object, and only its Token
                                // property is used. A null or absent Token returns Guid.Empty.
                                dynamic responseObject = JsonConvert.DeserializeObject(responseBody);
                                if (responseObject.Token == null)
                                {
                                    return Guid.Empty;
                                }

                                // Guid.Parse throws FormatException if Token is not a GUID string.
                                // That exception reaches the catch below, where it is logged and
                                // rethrown.
                                return Guid.Parse((string)responseObject.Token);
                            }
                            else if (response.StatusCode == HttpStatusCode.Accepted)
                            {
                                LoggerHelper.WriteDebugLine(LoggerHelper.GetCurrentMethodName("CreateSXSBusinessInvitationForEmployee"), "Received Accepted (202) status, retrying...");
                                await backoff.Delay();
                                continue;
                            }
                            else if (response.StatusCode == HttpStatusCode.NoContent)
                            {
                                // A 204 also returns Guid.Empty, so from the return value alone a
                                // caller cannot tell this case from a 201 that carried no Token.
                                LoggerHelper.WriteDebugLine(LoggerHelper.GetCurrentMethodName("CreateSXSBusinessInvitationForEmployee"), "Received NoContent (204). Invitation already accepted");
                                return Guid.Empty;
                            }
                            else
                            {
                                 // Same error path as the accept flow: a known SXS error becomes
                                 // its specific exception, and anything else becomes an
                                 // HttpRequestException.
                                 await SxpErrorResponseHelper.ThrowIfKnownSxpError(response);
                                 throw new HttpRequestException($"Unexpected status code of {response.StatusCode}. Message received: " + LoggerHelper.ProcessWebResponse(response));
                            }
                        }
                    }
                }
                catch (Exception ex)
                {
                    LoggerHelper.WriteDebugLine(LoggerHelper.GetCurrentMethodName("CreateSXSBusinessInvitationForEmployee"), "Unexpected exception during SXS operation: " + LoggerHelper.ProcessExceptionForLog(ex));
                    throw;
                }
            }
            finally
            {
                _lock.Release();
            }
        }
        #endregion
        #region Update SXS BusinessUser
        /// <summary>
        /// Sends the serialized role data as a PATCH to a single business user and returns true
        /// once the API answers 204 No Content. It follows the same lock, token, header and
        /// 202-retry sequence as the two methods above.
        /// </summary>
        public async Task<bool> UpdateSXSBusinessUser(Guid businessId, Guid businessUserId, ClientSageIdInfoDTO clientSageIdInfoDTO, SXSBusinessUserRoles _SXSBusinessUserRolesData)
        {
            LoggerHelper.WriteDebugLine(LoggerHelper.GetCurrentMethodName("UpdateSXSBusinessUser"), "Starting");

            await _lock.WaitAsync();
            try
            {
                PrepareTokenStorage(clientSageIdInfoDTO.UserSageIdEmail);

                string _businessToken = await SageIdServiceHelper.GetAccessToken(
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

                LoggerHelper.WriteDebugLine(LoggerHelper.GetCurrentMethodName("UpdateSXSBusinessUser"), "Creating SXS API endpoint client");
                var client = _httpClient;
                client.DefaultRequestHeaders.Clear();
                client.DefaultRequestHeaders.Add("X-Idempotency-Key", Guid.NewGuid().ToString());
                client.DefaultRequestHeaders.Authorization = new AuthenticationHeaderValue("Bearer", _businessToken);

                try
                {
                    // The path addresses both the business and the business user:
                    // /businesses/{businessId}/users/{businessUserId}, each Guid in hyphenated
                    // form.
                    var endpoint = GetSXSApiBaseURL() + "/businesses/" + businessId.ToString() + "/users/" + businessUserId.ToString();

                    LoggerHelper.WriteDebugLine(LoggerHelper.GetCurrentMethodName("UpdateSXSBusinessUser"), "Creating ExponentialBackoffHelper");
                    var backoff = new ExponentialBackoffHelper(MAX_RETRY_ATTEMPTS, INITIAL_DELAY_MS, MAX_DELAY_MS);

                    LoggerHelper.WriteDebugLine(LoggerHelper.GetCurrentMethodName("UpdateSXSBusinessUser"), "Sending loop");
                    while (true)
                    {
                        // The verb is built from the string "PATCH", which does not rely on a
                        // static HttpMethod.Patch member on the target framework. As elsewhere,
                        // the message is rebuilt for each attempt.
                        var request = new HttpRequestMessage
                        {
                            Method = new HttpMethod("PATCH"),
                            RequestUri = new Uri(endpoint),
                            Content = new StringContent(JsonConvert.SerializeObject(_SXSBusinessUserRolesData), Encoding.UTF8, "application/json")
                            {
                                Headers = { ContentType = new MediaTypeHeaderValue("application/json") }
                            }
                        };

                        LoggerHelper.WriteDebugLine(LoggerHelper.GetCurrentMethodName("UpdateSXSBusinessUser"), "Sending request. " + LoggerHelper.ProcessWebRequest(request,client.DefaultRequestHeaders));
                        using (var response = await client.SendAsync(request))
                        {
                            // Only 204 counts as success for this update; a 200 or 201 goes to the
                            // error branch and throws.
                            if (response.StatusCode == HttpStatusCode.NoContent)
                            {
                                await response.Content.ReadAsStringAsync();
                                LoggerHelper.WriteDebugLine(LoggerHelper.GetCurrentMethodName("UpdateSXSBusinessUser"), "Response received: " + LoggerHelper.ProcessWebResponse(response));
                                return true;
                            }
                            else if (response.StatusCode == HttpStatusCode.Accepted)
                            {
                                LoggerHelper.WriteDebugLine(LoggerHelper.GetCurrentMethodName("UpdateSXSBusinessUser"), "Received Accepted (202) status, retrying...");
                                // The wait is shared with later 202 responses through the same
                                // backoff instance, and the idempotency key is kept for the resent
                                // PATCH.
                                await backoff.Delay();
                                continue;
                            }
                            else
                            {
                                 await SxpErrorResponseHelper.ThrowIfKnownSxpError(response);
                                 throw new HttpRequestException($"Unexpected status code of {response.StatusCode}. Message received: " + LoggerHelper.ProcessWebResponse(response));
                            }
                        }
                    }
                }
                catch (Exception ex)
                {
                    // Logs and rethrows anything raised in the send loop, including exceptions
                    // from ThrowIfKnownSxpError and the backoff delay.
                    LoggerHelper.WriteDebugLine(LoggerHelper.GetCurrentMethodName("UpdateSXSBusinessUser"), "Unexpected exception during SXS operation: " + LoggerHelper.ProcessExceptionForLog(ex));
                    throw;
                }
            }
            finally
            {
                // Released on success, on exception and on an early return alike, so a failed
                // update never leaves the other methods blocked on _lock.
                _lock.Release();
            }
        }
        #endregion
        #endregion
    }
}

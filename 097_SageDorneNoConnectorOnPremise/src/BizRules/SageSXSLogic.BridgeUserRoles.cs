/*
 * Wraps five HTTP calls: changing an account's data owner, listing a business's users, creating a
 * role in two different role services and reading one role's permissions. Each public method takes
 * the instance semaphore _lock, prepares token storage for the caller's email and gets a bearer
 * token through GetAccessToken. It then rewrites the default headers of the shared _httpClient and
 * sends one request or, in the two create methods, a polling loop. The lock is held from token
 * acquisition until the response is handled, so these methods never overwrite each other's
 * Authorization or X-Idempotency-Key headers mid-call. Failures first go to ThrowIfKnownSxpError,
 * otherwise become an HttpRequestException, and every exception is logged and rethrown.
 */
using Sage.DorneNo.Connector.OnPremise.BizRules.DTO;
using Newtonsoft.Json;
using Sage.DorneNo.Connector.OnPremise.BizRules.Helpers;
using Sage.DorneNo.Connector.OnPremise.BizRules.Models;
using Sage.DorneNo.Connector.OnPremise.TextPersonalization;
using System;
using System.Collections.Generic;
using System.Net;
using System.Net.Http;
using System.Net.Http.Headers;
using System.Reflection;
using System.Text;
using System.Threading.Tasks;

namespace Sage.DorneNo.Connector.OnPremise.BizRules
{
    public partial class SageSXSLogic : IDisposable
    {
        #region privateMethods

        /// <summary>
        /// Changes the SXS assigned data owner of an account.
        /// </summary>
        /// <param name="accountId">Account ID.</param>
        /// <param name="userNewOwnerId">User ID of the new owner selected.</param>
        /// <param name="clientSageIdInfoDTO">Client information.</param>
        /// <returns>If the operation was successful it returns true otherwise an exception was thrown.</returns>
        public async Task<bool> ChangeSXSDataOwnerOfAccount(Guid accountId, Guid userNewOwnerId, ClientSageIdInfoDTO clientSageIdInfoDTO)
        {
            LoggerHelper.WriteDebugLine(LoggerHelper.GetCurrentMethodName(MethodBase.GetCurrentMethod().Name), "Starting");

            // WaitAsync sits outside the try so the Release in finally only runs once the
            // semaphore has really been taken; this also covers exceptions thrown by token
            // acquisition below, which still release the lock.
            await _lock.WaitAsync();
            try
            {
                // Runs with the caller's email before GetAccessToken is handed _tokenStorage, so
                // keep this call first; moving it after the token request would pass storage that
                // was not prepared for this email.
                PrepareTokenStorage(clientSageIdInfoDTO.UserSageIdEmail);
                // Scope, audience and the identity base URL come from the configured environment,
                // and the window title and expiry warning are localized texts; the two false flags
                // and the empty string are positional arguments whose meaning is defined by
                // GetAccessToken's signature, so check that signature before reordering anything
                // here.
                string token = await SageIdServiceHelper.GetAccessToken(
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
                                                        _keepSessionOpenedWebView2);

                LoggerHelper.WriteDebugLine(LoggerHelper.GetCurrentMethodName(MethodBase.GetCurrentMethod().Name), "Creating SXS API endpoint client");
                // No new client is created despite the log text; this is the instance's shared
                // HttpClient, which is why its headers may only be touched while _lock is held.
                HttpClient client = _httpClient;
                // Clearing first removes the idempotency key and bearer token left by the previous
                // call on the shared client; without it Add would append a second
                // X-Idempotency-Key value.
                client.DefaultRequestHeaders.Clear();
                // The key is a fresh Guid per method call rather than per HTTP send, so in the
                // create methods every resend inside the retry loop carries the same key.
                client.DefaultRequestHeaders.Add("X-Idempotency-Key", Guid.NewGuid().ToString());
                // Because this is a default header, the token applies to every request sent
                // through _httpClient until the next call clears it.
                client.DefaultRequestHeaders.Authorization = new AuthenticationHeaderValue("Bearer", token);

                try
                {
                    // accountId is formatted with the Guid default "D" form, e.g.
                    // .../accounts/3f2b...-.../update-data-owner, appended to the SXS API base
                    // URL.
                    string endpoint = $"{GetSXSApiBaseURL()}/accounts/{accountId}/update-data-owner";

                    // The body is built by interpolation, so a user id of 1111...-... yields
                    // exactly {"UserId":"1111...-..."}; StringContent(string) would default to
                    // text/plain, hence the content type is replaced with application/json, which
                    // carries no charset parameter.
                    var request = new HttpRequestMessage
                    {
                        Method = new HttpMethod("PATCH"),
                        RequestUri = new Uri(endpoint),
                        Content = new StringContent($@"{{""UserId"":""{userNewOwnerId}""}}")
                        {
                            Headers = { ContentType = new MediaTypeHeaderValue("application/json") }
                        }
                    };

                    // Default headers are passed separately because HttpClient merges them only at
                    // send time, so they are not in request.Headers when this log line is built.
                    LoggerHelper.WriteDebugLine(LoggerHelper.GetCurrentMethodName(MethodBase.GetCurrentMethod().Name), "Sending request. " + LoggerHelper.ProcessWebRequest(request, client.DefaultRequestHeaders));
                    using (HttpResponseMessage response = await client.SendAsync(request))
                    {
                        // Any status of 300 or more counts as failure, so redirects, client errors
                        // and server errors all throw; 200, 202 and 204 are all treated as success
                        // here.
                        if ((int)response.StatusCode >= 300)
                        {
                            // The helper may throw a more specific exception for a recognized
                            // error body; only when it returns does the generic
                            // HttpRequestException below get thrown.
                            await SxpErrorResponseHelper.ThrowIfKnownSxpError(response);
                            throw new HttpRequestException($"Unexpected status code of {response.StatusCode}. Message received: " + LoggerHelper.ProcessWebResponse(response));
                        }
                        else
                        {
                            // On success the body is read so it can be logged; the method's result
                            // does not depend on its content.
                            string jsonResponse = await response.Content.ReadAsStringAsync();
                            LoggerHelper.WriteDebugLine(LoggerHelper.GetCurrentMethodName(MethodBase.GetCurrentMethod().Name), "Response received: " + LoggerHelper.ProcessWebResponse(response));
                        }
                    }
                }
                catch (Exception ex)
                {
                    // Catches both the HttpRequestException thrown above and transport or URI
                    // errors, logging them before they propagate.
                    LoggerHelper.WriteDebugLine(LoggerHelper.GetCurrentMethodName(MethodBase.GetCurrentMethod().Name), "Unexpected exception during SXS operation: " + LoggerHelper.ProcessExceptionForLog(ex));
                    // A bare throw keeps the original stack trace; the outer finally then releases
                    // _lock.
                    throw;
                }
            }
            finally
            {
                // Runs on every exit path of the outer try, so a failing call never leaves the
                // semaphore held and blocks the next caller.
                _lock.Release();
            }

            // Reached only after a success status; any failure surfaces as an exception, so
            // callers never see false.
            return true;

        }

        /// <summary>
        /// Gets a list of Sage Connected Bridge Users within a business.
        /// </summary>
        /// <param name="businessId">Business ID.</param>
        /// <param name="clientSageIdInfoDTO">Client information.</param>
        public async Task<List<SXSBridgeBusinessUsersResponse>> GetSXSBusinessUsersConnectedBridge(Guid businessId, ClientSageIdInfoDTO clientSageIdInfoDTO)
        {
            LoggerHelper.WriteDebugLine(LoggerHelper.GetCurrentMethodName(MethodBase.GetCurrentMethod().Name), "Starting");

            // Same lock, token and header sequence as ChangeSXSDataOwnerOfAccount; the semaphore
            // serializes it with the other methods of this file.
            await _lock.WaitAsync();
            try
            {
                PrepareTokenStorage(clientSageIdInfoDTO.UserSageIdEmail);
                string token = await SageIdServiceHelper.GetAccessToken(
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
                                                        _keepSessionOpenedWebView2);

                LoggerHelper.WriteDebugLine(LoggerHelper.GetCurrentMethodName(MethodBase.GetCurrentMethod().Name), "Creating SXS API endpoint client");
                HttpClient client = _httpClient;
                client.DefaultRequestHeaders.Clear();
                client.DefaultRequestHeaders.Add("X-Idempotency-Key", Guid.NewGuid().ToString());
                client.DefaultRequestHeaders.Authorization = new AuthenticationHeaderValue("Bearer", token);

                try
                {
                    // Uses the connected bridge v1 base URL rather than the SXS API base, with
                    // "Businesses" and "Users" capitalized in the path as the service expects
                    // them.
                    string endpoint = $"{GetConnectedBridgeV1BaseURL()}/Businesses/{businessId}/Users";

                    var request = new HttpRequestMessage
                    {
                        Method = HttpMethod.Get,
                        RequestUri = new Uri(endpoint)
                    };

                    LoggerHelper.WriteDebugLine(LoggerHelper.GetCurrentMethodName(MethodBase.GetCurrentMethod().Name), "Sending request. " + LoggerHelper.ProcessWebRequest(request, client.DefaultRequestHeaders));
                    using (HttpResponseMessage response = await client.SendAsync(request))
                    {
                        // Same rule as the owner change: anything 300 or above throws, and every
                        // 2xx is parsed as a user list.
                        if ((int)response.StatusCode >= 300)
                        {
                            await SxpErrorResponseHelper.ThrowIfKnownSxpError(response);
                            throw new HttpRequestException($"Unexpected status code of {response.StatusCode}. Message received: " + LoggerHelper.ProcessWebResponse(response));
                        }
                        else
                        {
                            string jsonResponse = await response.Content.ReadAsStringAsync();
                            LoggerHelper.WriteDebugLine(LoggerHelper.GetCurrentMethodName(MethodBase.GetCurrentMethod().Name), "Response received: " + LoggerHelper.ProcessWebResponse(response));
                            // Newtonsoft returns null for a body of "null" or an empty string, so
                            // callers can receive null instead of an empty list; a JSON array of
                            // zero items gives an empty list.
                            return JsonConvert.DeserializeObject<List<SXSBridgeBusinessUsersResponse>>(jsonResponse);
                        }
                    }
                }
                catch (Exception ex)
                {
                    LoggerHelper.WriteDebugLine(LoggerHelper.GetCurrentMethodName(MethodBase.GetCurrentMethod().Name), "Unexpected exception during SXS operation: " + LoggerHelper.ProcessExceptionForLog(ex));
                    throw;
                }
            }
            finally
            {
                _lock.Release();
            }
        }

        /// <summary>
        /// Create new User Roles for Sage Connected Bridge
        /// </summary>
        /// <param name="tenantId">TenantID.</param>
        /// <param name="roleRequest">New Role Definition to be created that can be communicated to the user.</param>
        /// <param name="clientSageIdInfoDTO">Client information.</param>
        public async Task<Guid> CreateBridgeUserRole(Guid tenantId, ClientSageIdInfoDTO clientSageIdInfoDTO, SXSBridgeRoleRequest roleRequest)
        {
            LoggerHelper.WriteDebugLine(LoggerHelper.GetCurrentMethodName(MethodBase.GetCurrentMethod().Name), "Starting");

            // Same lock, token preparation and header setup as the methods above; the lock stays
            // held for the whole polling loop, including every backoff delay.
            await _lock.WaitAsync();
            try
            {
                PrepareTokenStorage(clientSageIdInfoDTO.UserSageIdEmail);
                string token = await SageIdServiceHelper.GetAccessToken(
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
                                                        _keepSessionOpenedWebView2);

                LoggerHelper.WriteDebugLine(LoggerHelper.GetCurrentMethodName(MethodBase.GetCurrentMethod().Name), "Creating SXS API endpoint client");
                HttpClient client = _httpClient;
                client.DefaultRequestHeaders.Clear();
                client.DefaultRequestHeaders.Add("X-Idempotency-Key", Guid.NewGuid().ToString());
                client.DefaultRequestHeaders.Authorization = new AuthenticationHeaderValue("Bearer", token);

                try
                {
                    // The role is created under the tenant given in the path; roleRequest is
                    // serialized with Newtonsoft default settings into the body.
                    string endpoint = $"{GetConnectedBridgeV1BaseURL()}/tenants/{tenantId}/roles";

                    LoggerHelper.WriteDebugLine(LoggerHelper.GetCurrentMethodName(MethodBase.GetCurrentMethod().Name), "Creating ExponentialBackoffHelper");
                    // Created once per call so its attempt count and delay grow across iterations
                    // of the loop below, starting from INITIAL_DELAY_MS and bounded by
                    // MAX_DELAY_MS and MAX_RETRY_ATTEMPTS.
                    ExponentialBackoffHelper backoff = new ExponentialBackoffHelper(MAX_RETRY_ATTEMPTS, INITIAL_DELAY_MS, MAX_DELAY_MS);

                    LoggerHelper.WriteDebugLine(LoggerHelper.GetCurrentMethodName(MethodBase.GetCurrentMethod().Name), "Sending loop");
                    // The loop itself has no exit condition; it ends only by returning on 201 or
                    // by an exception, including any that ExponentialBackoffHelper.Delay raises,
                    // so how many resends happen is decided by that helper.
                    while (true)
                    {
                        // A new HttpRequestMessage is built on each pass because HttpClient
                        // refuses to send the same message instance twice; the body is
                        // re-serialized from roleRequest every time.
                        var request = new HttpRequestMessage
                        {
                            Method = HttpMethod.Post,
                            RequestUri = new Uri(endpoint),
                            Content = new StringContent(JsonConvert.SerializeObject(roleRequest), Encoding.UTF8, "application/json")
                            {
                                Headers = { ContentType = new MediaTypeHeaderValue("application/json") }
                            }
                        };
                        LoggerHelper.WriteDebugLine(LoggerHelper.GetCurrentMethodName(MethodBase.GetCurrentMethod().Name), "Sending request. " + LoggerHelper.ProcessWebRequest(request, client.DefaultRequestHeaders));

                        using (HttpResponseMessage response = await client.SendAsync(request))
                        {
                            // Only 201 Created means the role exists and has an id; a 200 or 204
                            // falls through to the error branch and throws.
                            if (response.StatusCode == HttpStatusCode.Created)
                            {
                                string jsonResponse = await response.Content.ReadAsStringAsync();
                                LoggerHelper.WriteDebugLine(LoggerHelper.GetCurrentMethodName(MethodBase.GetCurrentMethod().Name), "Response received: " + LoggerHelper.ProcessWebResponse(response));
                                // The created role's id is taken from the Id field of the
                                // response; a null body would make this line throw a
                                // NullReferenceException, which the catch below logs and rethrows.
                                return JsonConvert.DeserializeObject<SXSCreateRoleResponse>(jsonResponse).Id;
                            }
                            else if (response.StatusCode == HttpStatusCode.Accepted)
                            {
                                // 202 Accepted means the service has not finished yet, so the same
                                // POST is sent again after waiting; for example, 202, 202 then 201
                                // gives two delays and three sends, all with one idempotency key.
                                LoggerHelper.WriteDebugLine(LoggerHelper.GetCurrentMethodName(MethodBase.GetCurrentMethod().Name), "Received Accepted (202) status, retrying...");
                                // The response is disposed when the using block ends, before the
                                // next iteration builds a fresh request.
                                await backoff.Delay();
                            }
                            else
                            {
                                // Any status other than 201 or 202, including other 2xx codes, is
                                // treated as an error.
                                await SxpErrorResponseHelper.ThrowIfKnownSxpError(response);
                                throw new HttpRequestException($"Unexpected status code of {response.StatusCode}. Message received: " + LoggerHelper.ProcessWebResponse(response));
                            }
                        }
                    }
                }
                catch (Exception ex)
                {
                    // Exceptions from the backoff helper, from deserialization and from the send
                    // all pass through here and are rethrown unchanged.
                    LoggerHelper.WriteDebugLine(LoggerHelper.GetCurrentMethodName(MethodBase.GetCurrentMethod().Name), "Unexpected exception during SXS operation: " + LoggerHelper.ProcessExceptionForLog(ex));
                    throw;
                }
            }
            finally
            {
                _lock.Release();
            }
        }

        /// <summary>
        /// Create or Update a User Role for Sage Connected Bridge Access Control Service
        /// </summary>
        /// <param name="clientSageIdInfoDTO">Client information.</param>
        /// <param name="acsRoleRequest">New or Updated Role Definition to be created or updated that can be communicated to the user.</param>
        public async Task<Guid> CreateUpdateACSUserRole(ClientSageIdInfoDTO clientSageIdInfoDTO, SXSACSRoleRequest acsRoleRequest)
        {
            LoggerHelper.WriteDebugLine(LoggerHelper.GetCurrentMethodName(MethodBase.GetCurrentMethod().Name), "Starting");
            // Same serialized setup as CreateBridgeUserRole; only the base URL, the request type
            // and the absence of ids in the path differ.
            await _lock.WaitAsync();
            try
            {
                PrepareTokenStorage(clientSageIdInfoDTO.UserSageIdEmail);
                string token = await SageIdServiceHelper.GetAccessToken(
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
                                                        _keepSessionOpenedWebView2);

                LoggerHelper.WriteDebugLine(LoggerHelper.GetCurrentMethodName(MethodBase.GetCurrentMethod().Name), "Creating SXS API endpoint client");
                HttpClient client = _httpClient;
                // Cleared again because CreateBridgeUserRole or any other method may have left its
                // own token and key on the shared client.
                client.DefaultRequestHeaders.Clear();
                client.DefaultRequestHeaders.Add("X-Idempotency-Key", Guid.NewGuid().ToString());
                client.DefaultRequestHeaders.Authorization = new AuthenticationHeaderValue("Bearer", token);

                try
                {
                    // The URL carries no tenant or role id; only the serialized acsRoleRequest
                    // body differs between calls, and the same POST both creates and updates.
                    string endpoint = $"{GetAccessControlServiceBaseURL()}/roles";

                    LoggerHelper.WriteDebugLine(LoggerHelper.GetCurrentMethodName(MethodBase.GetCurrentMethod().Name), "Creating ExponentialBackoffHelper");
                    // A new helper per call means a previous call's retries do not shorten this
                    // call's budget.
                    ExponentialBackoffHelper backoff = new ExponentialBackoffHelper(MAX_RETRY_ATTEMPTS, INITIAL_DELAY_MS, MAX_DELAY_MS);

                    LoggerHelper.WriteDebugLine(LoggerHelper.GetCurrentMethodName(MethodBase.GetCurrentMethod().Name), "Sending loop");
                    // Same loop contract as CreateBridgeUserRole: it returns on 201, waits and
                    // resends on 202, and throws on anything else.
                    while (true)
                    {
                        // Rebuilt on every pass for the same reason as in CreateBridgeUserRole,
                        // since a sent HttpRequestMessage cannot be reused.
                        var request = new HttpRequestMessage
                        {
                            Method = HttpMethod.Post,
                            RequestUri = new Uri(endpoint),
                            Content = new StringContent(JsonConvert.SerializeObject(acsRoleRequest), Encoding.UTF8, "application/json")
                            {
                                Headers = { ContentType = new MediaTypeHeaderValue("application/json") }
                            }
                        };
                        LoggerHelper.WriteDebugLine(LoggerHelper.GetCurrentMethodName(MethodBase.GetCurrentMethod().Name), "Sending request. " + LoggerHelper.ProcessWebRequest(request, client.DefaultRequestHeaders));

                        using (HttpResponseMessage response = await client.SendAsync(request))
                        {
                            // Only 201 is accepted as success, even when the service updates an
                            // existing role rather than creating one.
                            if (response.StatusCode == HttpStatusCode.Created)
                            {
                                string jsonResponse = await response.Content.ReadAsStringAsync();
                                LoggerHelper.WriteDebugLine(LoggerHelper.GetCurrentMethodName(MethodBase.GetCurrentMethod().Name), "Response received: " + LoggerHelper.ProcessWebResponse(response));
                                // The response is parsed with the same SXSCreateRoleResponse type
                                // as the bridge role creation, and its Id is returned.
                                return JsonConvert.DeserializeObject<SXSCreateRoleResponse>(jsonResponse).Id;
                            }
                            else if (response.StatusCode == HttpStatusCode.Accepted)
                            {
                                LoggerHelper.WriteDebugLine(LoggerHelper.GetCurrentMethodName(MethodBase.GetCurrentMethod().Name), "Received Accepted (202) status, retrying...");
                                // Waits before repeating the POST; the idempotency key set before
                                // the loop stays the same for every resend.
                                await backoff.Delay();
                            }
                            else
                            {
                                // Other statuses are handed to the known-error helper before the
                                // generic exception is thrown.
                                await SxpErrorResponseHelper.ThrowIfKnownSxpError(response);
                                throw new HttpRequestException($"Unexpected status code of {response.StatusCode}. Message received: " + LoggerHelper.ProcessWebResponse(response));
                            }
                        }
                    }
                }
                catch (Exception ex)
                {
                    // Logs and rethrows, leaving the lock release to the outer finally.
                    LoggerHelper.WriteDebugLine(LoggerHelper.GetCurrentMethodName(MethodBase.GetCurrentMethod().Name), "Unexpected exception during SXS operation: " + LoggerHelper.ProcessExceptionForLog(ex));
                    throw;
                }
            }
            finally
            {
                _lock.Release();
            }
        }

        /// <summary>
        /// Get the Custom Bridge Roles and Permissions
        /// </summary>
        /// <param name="tenantId">TenantID.</param>
        /// <param name="roleName">Role name that needs to be queried.</param>
        /// <param name="clientSageIdInfoDTO">Client information.</param>
        /// <param name="page">Paging page number - optional.</param>
        /// <param name="pageItems">Paging items per page - optional.</param>
        /// <returns>If the operation was successful it returns a list of SXSBridgeRolePermissionResponse.</returns>
        public async Task<List<SXSBridgeRolePermissionResponse>> GetBridgeRolePermissions(Guid tenantId, string roleName, ClientSageIdInfoDTO clientSageIdInfoDTO, int? page = null, int? pageItems = null)
        {
            LoggerHelper.WriteDebugLine(LoggerHelper.GetCurrentMethodName(MethodBase.GetCurrentMethod().Name), "Starting");

            // Same lock, token and header sequence; the X-Idempotency-Key header is also set for
            // this GET because the setup is identical in every method of this file.
            await _lock.WaitAsync();
            try
            {
                PrepareTokenStorage(clientSageIdInfoDTO.UserSageIdEmail);
                string token = await SageIdServiceHelper.GetAccessToken(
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
                                                        _keepSessionOpenedWebView2);

                LoggerHelper.WriteDebugLine(LoggerHelper.GetCurrentMethodName(MethodBase.GetCurrentMethod().Name), "Creating SXS API endpoint client");
                HttpClient client = _httpClient;
                client.DefaultRequestHeaders.Clear();
                client.DefaultRequestHeaders.Add("X-Idempotency-Key", Guid.NewGuid().ToString());
                // The bearer token fetched above for the caller's email authorizes the permissions
                // query.
                client.DefaultRequestHeaders.Authorization = new AuthenticationHeaderValue("Bearer", token);

                try
                {
                    // roleName is placed in the path as given, between the tenant's roles segment
                    // and "permissions".
                    string endpoint = $"{GetConnectedBridgeV1BaseURL()}/tenants/{tenantId}/roles/{roleName}/permissions";


                    // The query string is added only when at least one paging value is set, so
                    // with both null the URL ends at /permissions.
                    if (page.HasValue || pageItems.HasValue)
                    {
                        // The first parameter present takes "?" and any later one "&"; for
                        // example, page 2 with pageItems 50 gives ...?page=2&page-items=50, and
                        // pageItems 50 alone gives ...?page-items=50.
                        string splitter = "?";
                        if (page.HasValue)
                        {
                            // A page of 0 or a negative number is sent as given; no range check
                            // happens here.
                            endpoint += $"{splitter}page={page.Value.ToString()}";
                            // Switching to "&" after page ensures page-items is joined as a second
                            // parameter rather than starting a new query.
                            splitter = "&";
                        }
                        if (pageItems.HasValue)
                        {
                            // The parameter is spelled page-items with a hyphen in the URL, unlike
                            // the pageItems argument name.
                            endpoint += $"{splitter}page-items={pageItems.Value.ToString()}";
                        }
                    }

                    var request = new HttpRequestMessage
                    {
                        Method = HttpMethod.Get,
                        RequestUri = new Uri(endpoint)
                    };

                    LoggerHelper.WriteDebugLine(LoggerHelper.GetCurrentMethodName(MethodBase.GetCurrentMethod().Name), "Sending request. " + LoggerHelper.ProcessWebRequest(request, client.DefaultRequestHeaders));
                    using (HttpResponseMessage response = await client.SendAsync(request))
                    {
                        // Any status of 300 or more throws; every 2xx is parsed as a permission
                        // list.
                        if ((int)response.StatusCode >= 300)
                        {
                            await SxpErrorResponseHelper.ThrowIfKnownSxpError(response);
                            throw new HttpRequestException($"Unexpected status code of {response.StatusCode}. Message received: " + LoggerHelper.ProcessWebResponse(response));
                        }
                        else
                        {
                            string jsonResponse = await response.Content.ReadAsStringAsync();
                            LoggerHelper.WriteDebugLine(LoggerHelper.GetCurrentMethodName(MethodBase.GetCurrentMethod().Name), "Response received: " + LoggerHelper.ProcessWebResponse(response));
                            // As with the user list, a "null" or empty body yields null rather
                            // than an empty list.
                            return JsonConvert.DeserializeObject<List<SXSBridgeRolePermissionResponse>>(jsonResponse);
                        }
                    }
                }
                catch (Exception ex)
                {
                    // Logs the failure and rethrows it unchanged so the caller sees the original
                    // exception.
                    LoggerHelper.WriteDebugLine(LoggerHelper.GetCurrentMethodName(MethodBase.GetCurrentMethod().Name), "Unexpected exception during SXS operation: " + LoggerHelper.ProcessExceptionForLog(ex));
                    throw;
                }
            }
            finally
            {
                // Releases the semaphore after the permissions call so the next waiting method can
                // reset the shared headers.
                _lock.Release();
            }
        }
        #endregion
    }
}

/*
 * Sends PATCH requests that set role permissions, either on the Connected Bridge tenant API or on
 * the Access Control Service, and manages the per-user token store those requests need. Each
 * update method waits on one static semaphore and points _tokenStorage at the user's folder. It
 * then gets a bearer token through SageIdServiceHelper, resets the shared HttpClient's default
 * headers, and loops sending the request until a 204 returns true or an exception ends the call. A
 * 202 reply causes a backoff delay and a resend. UpdateTokenStorageLocation lets callers move the
 * store to a user-and-dataset path, and the two structs carry onboarding results.
 */
using Newtonsoft.Json;
using Sage.DorneNo.Connector.OnPremise.BizRules.Helpers;
using Sage.DorneNo.Connector.OnPremise.BizRules.Models;
using Sage.DorneNo.Connector.OnPremise.TextPersonalization;
using System;
using System.Collections.Generic;
using System.IO;
using System.Net;
using System.Net.Http;
using System.Reflection;
using System.Text;
using System.Threading;
using System.Threading.Tasks;

namespace Sage.DorneNo.Connector.OnPremise.BizRules
{
    /// <summary>
    /// Contains logic for SXS Direct communication.
    /// </summary>
    public partial class SageSXSLogic : IDisposable
    {
        #region Declaration

        /// <summary>
        /// The field is static and has a count of one, so every SageSXSLogic instance in the
        /// process shares this single slot. At most one permission update runs at a time, which
        /// keeps one update's header and token-store changes from interleaving with another's.
        /// </summary>
        private static readonly SemaphoreSlim _lock = new SemaphoreSlim(1, 1);

        public enum SageSXSEnvironment
        {
            Sandbox,
            Production,
            Demo,
            Internationalization
        }

        /// <summary>
        /// Product instance information returned by the onboarding
        /// </summary>
        public struct SageConnectedBridgeProductInstancesOnboardingResultInfo
        {
            public Guid TenantIdProduct;
            public Guid InstanceIdProduct;
            public string Product;

            /// <summary>
            /// This property stores nothing of its own and returns TenantIdProduct, so a product
            /// instance's dataset id and tenant id are always the same value.
            /// </summary>
            public Guid DataSetIdProduct
            {
                get
                {
                    return TenantIdProduct;
                }
            }
        }

        /// <summary>
        /// Onboarding result information
        /// </summary>
        public struct SageConnectedBridgeOnboardingResultInfo
        {
            public List<SageConnectedBridgeProductInstancesOnboardingResultInfo> ProductInstances;
            public Guid BusinessId;
            public Guid AccountId;
            /// <summary>
            /// OrganizationId and CompanyId are nullable, unlike the other ids, so an onboarding
            /// result can be built without them.
            /// </summary>
            public Guid? OrganizationId;
            public Guid UserId;
            public Guid ProductSubscriptionId;
            public Guid? CompanyId;
            public string RawResponse;
            public string AddressRawResponse;
        }

        #endregion

        /// <summary>
        /// Updates a role's permissions on Bridge
        /// </summary>
        /// <param name="tenantId"></param>
        /// <param name="roleName"></param>
        /// <param name="clientSageIdInfoDTO"></param>
        /// <param name="permissionsUpdate"></param>
        /// <returns></returns>
        public async Task<bool> UpdateBridgeRolePermissions(Guid tenantId, string roleName, DTO.ClientSageIdInfoDTO clientSageIdInfoDTO, SXSBridgeRolePermissionsUpdate permissionsUpdate)
        {
            LoggerHelper.WriteDebugLine(LoggerHelper.GetCurrentMethodName(), "Starting");
            // The wait sits before the try, so the Release in finally runs only once the slot is
            // held. Releasing without holding it would push the count past its maximum of one and
            // throw SemaphoreFullException.
            await _lock.WaitAsync();
            try
            {
                // The call passes the email only, so the store path gets no dataset suffix. If
                // UpdateTokenStorageLocation earlier set a user-and-dataset path, the two strings
                // differ and _tokenStorage is replaced with the plain per-user store. This step
                // must come before GetAccessToken, which is handed _tokenStorage.
                PrepareTokenStorage(clientSageIdInfoDTO.UserSageIdEmail);

                //Requests a token. If the token is already within the datastore and not expired, returns the token, otherwise, opens the UX
                var tokenSeaHandler = await SageIdServiceHelper.GetAccessToken(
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


                LoggerHelper.WriteDebugLine(LoggerHelper.GetCurrentMethodName(), "Creating SXS API endpoint client");
                // _httpClient is a field, so its DefaultRequestHeaders persist between calls.
                // Clear removes the previous call's idempotency key and Authorization header
                // before the new ones are added.
                var httpClient = _httpClient;
                httpClient.DefaultRequestHeaders.Clear();
                // The key is set once, before the retry loop, so every resend after a 202 carries
                // the same idempotency key, and the next call to this method gets a fresh one.
                httpClient.DefaultRequestHeaders.Add("X-Idempotency-Key", Guid.NewGuid().ToString());
                // The token from GetAccessToken is passed as a Bearer credential; like the key, it
                // stays fixed for all retries within this call.
                httpClient.DefaultRequestHeaders.Authorization = new System.Net.Http.Headers.AuthenticationHeaderValue("Bearer", tokenSeaHandler);


                try
                {
                    // tenantId and roleName are inserted as given. For example, roleName "Admin"
                    // yields {base}/tenants/{tenantId}/roles/Admin/permissions.
                    string endpoint = $"{GetConnectedBridgeV1BaseURL()}/tenants/{tenantId}/roles/{roleName}/permissions";

                    LoggerHelper.WriteDebugLine(LoggerHelper.GetCurrentMethodName(), "Creating ExponentialBackoffHelper");
                    // The helper is created per call, so backoff state from an earlier update does
                    // not carry into this one.
                    var backoff = new ExponentialBackoffHelper(MAX_RETRY_ATTEMPTS, INITIAL_DELAY_MS, MAX_DELAY_MS);

                    LoggerHelper.WriteDebugLine(LoggerHelper.GetCurrentMethodName(), "Sending loop");
                    // The loop exits only by returning true on a 204, or by an exception from
                    // SendAsync, backoff.Delay, the SXP error helper or the explicit
                    // HttpRequestException.
                    while (true)
                    {
                        // The request is rebuilt on each pass because HttpClient refuses to send
                        // the same HttpRequestMessage twice, and the body is re-serialized from
                        // permissionsUpdate each time. The ContentType initializer replaces the
                        // header StringContent set, which included charset=utf-8, with a bare
                        // application/json.
                        var request = new HttpRequestMessage
                        {
                            Method = new HttpMethod("PATCH"),
                            RequestUri = new Uri(endpoint),
                            Content = new StringContent(
                                                        JsonConvert.SerializeObject(permissionsUpdate),
                                                        Encoding.UTF8,
                                                        "application/json"
                                                    )
                            {
                                Headers =
                                {
                                    ContentType = new System.Net.Http.Headers.MediaTypeHeaderValue("application/json")
                                }
                            }
                        };

                        // The log line is built from both the request and the client's default
                        // headers, since the key and token live on the client rather than on the
                        // request.
                        LoggerHelper.WriteDebugLine(LoggerHelper.GetCurrentMethodName(), "Sending request. " + LoggerHelper.ProcessWebRequest(request, httpClient.DefaultRequestHeaders));

                        // using disposes every response, including each 202 before the next pass.
                        // A status that is neither 204 nor 202 first goes to
                        // SxpErrorResponseHelper; if that returns normally, a generic
                        // HttpRequestException carrying the status and response text is thrown.
                        using (var response = await httpClient.SendAsync(request))
                        {
                            // Only 204 counts as success; any other 2xx status, such as 200, falls
                            // to the else branch and throws.
                            if (response.StatusCode == HttpStatusCode.NoContent)
                            {
                                // Success case - return the response
                                await response.Content.ReadAsStringAsync();
                                LoggerHelper.WriteDebugLine(LoggerHelper.GetCurrentMethodName(), "Response received: " + LoggerHelper.ProcessWebResponse(response));
                                return true;
                            }
                            else if (response.StatusCode == HttpStatusCode.Accepted)
                            {
                                // Need to retry
                                LoggerHelper.WriteDebugLine(LoggerHelper.GetCurrentMethodName(), "Received Accepted (202) status, retrying...");

                                // Wait with exponential backoff and jitter before retrying
                                await backoff.Delay();
                                continue;
                            }
                            else
                            {
                                // Check if it's a known SXP error response or throw generic exception
                                await SxpErrorResponseHelper.ThrowIfKnownSxpError(response);

                                // Unexpected status code
                                throw new HttpRequestException($"Unexpected status code of {response.StatusCode}. Message received: " + LoggerHelper.ProcessWebResponse(response));
                            }
                        }
                    }

                }
                catch (Exception ex)
                {
                    // This catches everything raised in the inner try, including the exceptions
                    // thrown above, and logs it. The bare throw rethrows with the original stack
                    // trace, and the outer finally still releases the lock.
                    LoggerHelper.WriteDebugLine(LoggerHelper.GetCurrentMethodName(), "Unexpected exception during SXS operation: " + LoggerHelper.ProcessExceptionForLog(ex));
                    throw;
                }
            }
            finally
            {
                // The finally runs on the return inside the loop and on every exception after the
                // wait, so the semaphore slot is always freed.
                _lock.Release();
            }
        }



        /// <summary>
        /// Updates an ACS role's permissions via Access Control Service
        /// </summary>
        /// <param name="roleId">The ID of the role to update</param>
        /// <param name="clientSageIdInfoDTO">Sage ID client and user information</param>
        /// <param name="permissionsUpdate">The permissions update model</param>
        /// <returns>True if operation completed successfully (204 No Content)</returns>
        public async Task<bool> UpdateACSRolePermissions(Guid roleId, DTO.ClientSageIdInfoDTO clientSageIdInfoDTO, SXSACSRolePermissionsUpdate permissionsUpdate)
        {
            LoggerHelper.WriteDebugLine(LoggerHelper.GetCurrentMethodName(), "Starting");
            await _lock.WaitAsync();
            try
            {
                // The store preparation and token request match UpdateBridgeRolePermissions,
                // including the header reset and shared idempotency key below; only the endpoint
                // and the model type differ.
                PrepareTokenStorage(clientSageIdInfoDTO.UserSageIdEmail);

                //Requests a token. If the token is already within the datastore and not expired, returns the token, otherwise, opens the UX
                var tokenSeaHandler = await SageIdServiceHelper.GetAccessToken(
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

                LoggerHelper.WriteDebugLine(LoggerHelper.GetCurrentMethodName(), "Creating SXS API endpoint client");
                var httpClient = _httpClient;
                httpClient.DefaultRequestHeaders.Clear();
                httpClient.DefaultRequestHeaders.Add("X-Idempotency-Key", Guid.NewGuid().ToString());
                httpClient.DefaultRequestHeaders.Authorization = new System.Net.Http.Headers.AuthenticationHeaderValue("Bearer", tokenSeaHandler);

                // The path is keyed by roleId alone with no tenant segment. For example, roleId
                // 3f2b7c1e-5a4d-4e6b-9c8a-2d1f0e7b6a54 yields {ACS
                // base}/roles/3f2b7c1e-5a4d-4e6b-9c8a-2d1f0e7b6a54/permissions.
                try
                {
                    // Construct the endpoint URL for Access Control Service
                    string endpoint = $"{GetAccessControlServiceBaseURL()}/roles/{roleId}/permissions";

                    LoggerHelper.WriteDebugLine(LoggerHelper.GetCurrentMethodName(), "Creating ExponentialBackoffHelper");
                    var backoff = new ExponentialBackoffHelper(MAX_RETRY_ATTEMPTS, INITIAL_DELAY_MS, MAX_DELAY_MS);

                    LoggerHelper.WriteDebugLine(LoggerHelper.GetCurrentMethodName(), "Sending loop");
                    while (true)
                    {
                        var request = new HttpRequestMessage
                        {
                            Method = new HttpMethod("PATCH"),
                            RequestUri = new Uri(endpoint),
                            Content = new StringContent(
                                                        JsonConvert.SerializeObject(permissionsUpdate),
                                                        Encoding.UTF8,
                                                        "application/json"
                                                    )
                            {
                                Headers =
                                {
                                    ContentType = new System.Net.Http.Headers.MediaTypeHeaderValue("application/json")
                                }
                            }
                        };

                        LoggerHelper.WriteDebugLine(LoggerHelper.GetCurrentMethodName(), "Sending request. " + LoggerHelper.ProcessWebRequest(request, httpClient.DefaultRequestHeaders));

                        using (var response = await httpClient.SendAsync(request))
                        {
                            // As in the bridge method, only 204 returns true; a 202 waits and
                            // resends with the same key, and any other status throws.
                            if (response.StatusCode == HttpStatusCode.NoContent)
                            {
                                // Success case - operation completed
                                await response.Content.ReadAsStringAsync();
                                LoggerHelper.WriteDebugLine(LoggerHelper.GetCurrentMethodName(), "Response received: " + LoggerHelper.ProcessWebResponse(response));
                                return true;
                            }
                            else if (response.StatusCode == HttpStatusCode.Accepted)
                            {
                                // Need to retry
                                LoggerHelper.WriteDebugLine(LoggerHelper.GetCurrentMethodName(), "Received Accepted (202) status, retrying...");

                                // Wait with exponential backoff and jitter before retrying
                                await backoff.Delay();
                                continue;
                            }
                            else
                            {
                                // Check if it's a known SXP error response or throw generic exception
                                await SxpErrorResponseHelper.ThrowIfKnownSxpError(response);

                                // Unexpected status code
                                throw new HttpRequestException($"Unexpected status code of {response.StatusCode}. Message received: " + LoggerHelper.ProcessWebResponse(response));
                            }
                        }
                    }
                }
                catch (Exception ex)
                {
                    LoggerHelper.WriteDebugLine(LoggerHelper.GetCurrentMethodName(), "Unexpected exception during SXS operation: " + LoggerHelper.ProcessExceptionForLog(ex));
                    throw;
                }
            }
            finally
            {
                _lock.Release();
            }
        }


        /// <summary>
        /// Updates the SXS token storage location
        /// </summary>
        public void UpdateTokenStorageLocation(string userID, Guid? datasetID)
        {
            LoggerHelper.WriteDebugLine(LoggerHelper.GetCurrentMethodName(), "Starting");
            try
            {
                // Passing a datasetID makes later token lookups use a user-and-dataset path. The
                // update methods, however, call PrepareTokenStorage without a dataset, which
                // switches back to the plain per-user path.
                PrepareTokenStorage(userID, datasetID);
            
            }
            catch (Exception ex)
            {
                LoggerHelper.WriteDebugLine(LoggerHelper.GetCurrentMethodName(), "Unexpected exception during token storage location update: " + LoggerHelper.ProcessExceptionForLog(ex));
                throw;
            }
        }


        #region Private Methods


        /// <summary>
        /// Prepares the Token storage
        /// </summary>
        /// <param name="userID"></param>
        private void PrepareTokenStorage(string userID, Guid? datasetID = null)
        {
            LoggerHelper.WriteDebugLine(LoggerHelper.GetCurrentMethodName(), "Starting");
            try
            {
                // When no storage path is configured, the folder of the executing assembly is used
                // instead.
                string defaultTokenStorageFolderLocation = string.IsNullOrWhiteSpace(_tokenStorageLocationPath) ? Path.GetDirectoryName(Assembly.GetExecutingAssembly().Location) : _tokenStorageLocationPath;
                // A null or blank userID falls back to the fixed name "StoreToken ", so every such
                // caller shares one store location.
                string name = string.IsNullOrWhiteSpace(userID) ? "StoreToken " : userID;
                string tokenStorageLocation = Path.Combine(defaultTokenStorageFolderLocation, name);
                if (datasetID != null)
                {
                    tokenStorageLocation = $"{tokenStorageLocation}_{datasetID.Value.ToString()}";
                }

                LoggerHelper.WriteDebugLine(LoggerHelper.GetCurrentMethodName(), "Creating new token storage with location " + tokenStorageLocation);
                // A new TokenStorageHelper is created only when none exists or its StorageLocation
                // differs by string comparison. Repeated calls for the same user and dataset
                // therefore keep the existing instance.
                if (_tokenStorage == null || _tokenStorage.StorageLocation != tokenStorageLocation)
                {
                    _tokenStorage = new TokenStorageHelper(tokenStorageLocation);
                }
            }
            catch (Exception ex)
            {
                LoggerHelper.WriteDebugLine(LoggerHelper.GetCurrentMethodName(), "Unexpected exception during token storage preparation: " + LoggerHelper.ProcessExceptionForLog(ex));
                throw;
            }
        }

        #endregion



    }

}

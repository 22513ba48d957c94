/*
 * Wraps calls to the expenses web service behind one shared pattern. Each method validates its
 * identifiers, builds an endpoint from an environment-specific base address, attaches a bearer
 * token, sends the request through the shared _httpClient and returns the raw response body as a
 * string. The two export methods take a caller-supplied token as a SecureString. The organization
 * and chart-of-accounts methods first prepare _tokenStorage and obtain a token through
 * SageIdServiceHelper.GetAccessToken. Inside their try blocks, failures including non-success
 * statuses end in a catch that writes _LastErrorMessage and returns null, and each call resets
 * that field first, so it describes only the latest call.
 */
using Sage.DorneNo.Connector.OnPremise.BizRules.DTO;
using Sage.DorneNo.Connector.OnPremise.BizRules.Helpers;
using Sage.DorneNo.Connector.OnPremise.BizRules.Models;
using Sage.DorneNo.Connector.OnPremise.TextPersonalization;
using static Sage.DorneNo.Connector.OnPremise.BizRules.SageSXSLogic;
using System;
using System.Net.Http;
using System.Security;
using System.Security.Authentication;
using System.Threading.Tasks;

namespace Sage.DorneNo.Connector.OnPremise.BizRules
{
    public partial class SageExpensesLogic : IDisposable
    {
        #region Export

        /// <summary>
        /// Downloads the content of one export as text. The token comes from the caller rather than
        /// from SageIdServiceHelper, so this method neither prepares nor reads _tokenStorage. It
        /// returns null on a missing identifier or any exception, with the reason left in
        /// _LastErrorMessage.
        /// </summary>
        public async Task<string> GetExportContent(SecureString bearerToken, string companyID, string exportID)
        {
            // This line runs before the try block, so an exception raised by the logger itself is
            // the one failure that reaches the caller instead of becoming a null result.
            LoggerHelper.WriteDebugLine(LoggerHelper.GetCurrentMethodName(nameof(GetExportContent)), "Starting");

            try
            {
                // Cleared before any work so that a successful call leaves no stale text from an
                // earlier failure; every null return below sets it again.
                _LastErrorMessage = string.Empty;

                // The shared client is used as is and only per-request headers are added, so
                // DefaultRequestHeaders stay unchanged and are passed to the logger just for
                // display.
                HttpClient client = _httpClient;

                // The base comes from GetFindityApiEndpoint, while UpdateVoucherStatus builds its
                // base from GetSageExpensesBaseEndpoint; changing one helper does not affect the
                // other method.
                string endpoint = GetFindityApiEndpoint(_sageExpensesEnvironment) + "v1/connect/organizations";
                // IsNullOrWhiteSpace treats blanks like missing values, so an ID of "  " is
                // rejected here rather than producing a malformed path.
                if (!string.IsNullOrWhiteSpace(companyID) && !string.IsNullOrWhiteSpace(exportID))
                {
                    // Example: companyID "C1" and exportID "E9" give base +
                    // "v1/connect/organizations/C1/exports/E9/export". Both IDs are inserted into
                    // the path verbatim.
                    endpoint += "/" + companyID + "/exports/" + exportID + "/export";
                }
                else
                {
                    // The early return happens before any request is built or sent, so no network
                    // traffic occurs for a missing identifier.
                    _LastErrorMessage = "Error: companyID or exportID is null or empty";
                    LoggerHelper.WriteDebugLine(LoggerHelper.GetCurrentMethodName(nameof(GetExportContent)), _LastErrorMessage);
                    return null;
                }

                // The SecureString is converted to plain text only to form the Authorization
                // header of this single request.
                var request = new HttpRequestMessage
                {
                    Method = HttpMethod.Get,
                    RequestUri = new Uri(endpoint),
                    Headers = { { "authorization", "Bearer " + SecureStringHelper.ConvertFromSecureString(bearerToken) } }
                };

                LoggerHelper.WriteDebugLine(LoggerHelper.GetCurrentMethodName(nameof(GetExportContent)), "Sending request. " + LoggerHelper.ProcessWebRequest(request, client.DefaultRequestHeaders));
                // The using block disposes the response on every path out of it, including the
                // throw for a bad status below.
                using (var response = await client.SendAsync(request))
                {
                    if (!response.IsSuccessStatusCode)
                    {
                        // Throwing inside the try sends non-success statuses to the same catch as
                        // transport errors. Example: a 404 produces a message beginning
                        // "Unexpected status code of NotFound. Message received: ", followed by
                        // whatever ProcessWebResponse returns.
                        throw new HttpRequestException(string.Format("Unexpected status code of {0}. Message received: ", response.StatusCode) + LoggerHelper.ProcessWebResponse(response));
                    }

                    // The body is returned unparsed. An empty body comes back as an empty string,
                    // so a null result from this method always means failure.
                    var lastMessageReceived = await response.Content.ReadAsStringAsync();
                    LoggerHelper.WriteDebugLine(LoggerHelper.GetCurrentMethodName(nameof(GetExportContent)), "Response received: " + LoggerHelper.ProcessWebResponse(response));

                    return lastMessageReceived;
                }
            }
            catch (Exception exc)
            {
                // One catch covers transport errors, an invalid URI and the status exception
                // above. Every method uses the same prefix, so the method name in the log line is
                // what tells the calls apart.
                _LastErrorMessage = "Error during retrieval. Details: " + LoggerHelper.ProcessExceptionForLog(exc);
                LoggerHelper.WriteDebugLine(LoggerHelper.GetCurrentMethodName(nameof(GetExportContent)), _LastErrorMessage);
                return null;
            }
        }

        /// <summary>
        /// Sends status changes for the vouchers of one export as JSON with PUT, using the
        /// caller-supplied token, and returns the response body, or null with _LastErrorMessage
        /// set.
        /// </summary>
        public async Task<string> UpdateVoucherStatus(SecureString bearerToken, string companyID, string exportID, FindityVoucherUpdates voucherUpdates)
        {
            LoggerHelper.WriteDebugLine(LoggerHelper.GetCurrentMethodName(nameof(UpdateVoucherStatus)), "Starting");

            try
            {
                _LastErrorMessage = string.Empty;

                HttpClient client = _httpClient;

                // The base comes from GetSageExpensesBaseEndpoint, not the helper used by
                // GetExportContent, although the path built below has the same
                // organizations/exports shape.
                string endpoint = GetSageExpensesBaseEndpoint(_sageExpensesEnvironment) + "v1/connect/organizations";
                if (!string.IsNullOrWhiteSpace(companyID) && !string.IsNullOrWhiteSpace(exportID))
                {
                    // Example: companyID "C1" and exportID "E9" give base +
                    // "v1/connect/organizations/C1/exports/E9/updatestatus".
                    endpoint += "/" + companyID + "/exports/" + exportID + "/updatestatus";
                }
                else
                {
                    _LastErrorMessage = "Error: companyID or exportID is null or empty";
                    LoggerHelper.WriteDebugLine(LoggerHelper.GetCurrentMethodName(nameof(UpdateVoucherStatus)), _LastErrorMessage);
                    return null;
                }

                // Serialization uses Newtonsoft default settings and runs only after the ID check,
                // so a rejected call never serializes voucherUpdates.
                var message = Newtonsoft.Json.JsonConvert.SerializeObject(voucherUpdates);

                // The body is sent as UTF-8 with content type application/json; the Authorization
                // header is set per request, as in GetExportContent.
                var request = new HttpRequestMessage
                {
                    Method = HttpMethod.Put,
                    RequestUri = new Uri(endpoint),
                    Headers = { { "authorization", "Bearer " + SecureStringHelper.ConvertFromSecureString(bearerToken) } },
                    Content = new StringContent(message, System.Text.Encoding.UTF8, "application/json")
                };

                LoggerHelper.WriteDebugLine(LoggerHelper.GetCurrentMethodName(nameof(UpdateVoucherStatus)), "Sending request. " + LoggerHelper.ProcessWebRequest(request, client.DefaultRequestHeaders));
                using (var response = await client.SendAsync(request))
                {
                    if (!response.IsSuccessStatusCode)
                    {
                        throw new HttpRequestException(string.Format("Unexpected status code of {0}. Message received: ", response.StatusCode) + LoggerHelper.ProcessWebResponse(response));
                    }

                    // The text returned is whatever the server sends back for the PUT; this method
                    // does not check its content.
                    var lastMessageReceived = await response.Content.ReadAsStringAsync();
                    LoggerHelper.WriteDebugLine(LoggerHelper.GetCurrentMethodName(nameof(UpdateVoucherStatus)), "Response received: " + LoggerHelper.ProcessWebResponse(response));

                    return lastMessageReceived;
                }
            }
            catch (Exception exc)
            {
                // Errors raised while serializing voucherUpdates also land here, because
                // serialization runs inside the try.
                _LastErrorMessage = "Error during retrieval. Details: " + LoggerHelper.ProcessExceptionForLog(exc);
                LoggerHelper.WriteDebugLine(LoggerHelper.GetCurrentMethodName(nameof(UpdateVoucherStatus)), _LastErrorMessage);
                return null;
            }
        }


        #endregion

        #region Organizations

        /// <summary>
        /// Lists partners through the admin API. It obtains its own token for the user described by
        /// clientSageIdInfoDTO, so a null DTO fails at the first property read and ends in the
        /// catch with a null result.
        /// </summary>
        public async Task<string> GetListPartners(ClientSageIdInfoDTO clientSageIdInfoDTO)
        {
            LoggerHelper.WriteDebugLine(LoggerHelper.GetCurrentMethodName(nameof(GetListPartners)), "Starting");

            try
            {
                _LastErrorMessage = string.Empty;

                HttpClient client = _httpClient;

                // GetExpensesBaseEndpoint is a third base helper, distinct from the ones used by
                // the export methods and the chart-of-accounts methods.
                string endpoint = GetExpensesBaseEndpoint(_sageExpensesEnvironment) + "admin/partners";

                // Called with the user's email just before _tokenStorage is passed to
                // GetAccessToken. Keep this order so the storage is prepared for the same user
                // whose token is requested.
                PrepareTokenStorage(clientSageIdInfoDTO.UserSageIdEmail, null);
                // The window title and the expired-session warning are localized through
                // _textPersonalization. The WebView2 location and keep-session flag come from
                // instance fields, and the email and locale come from the DTO. The awaited string
                // is used directly as the bearer value.
                string bearerToken = await SageIdServiceHelper.GetAccessToken(clientSageIdInfoDTO.UserSageIdAppClientID, GetSageIDClientScope(), GetSageIDClientAudience(),
                                                                            SageIdServiceHelper.GetSageIDBaseURL(_sageExpensesEnvironment, clientSageIdInfoDTO), _tokenStorage,
                                                                            _textPersonalization.GetPersonalizedText(TextStringIDs.SAGEID_WINDOW_TITLE), false, clientSageIdInfoDTO.UserSageIdEmail, "", SageIdServiceHelper.GetContextHintForBusinessTokenIfRequested(clientSageIdInfoDTO),
                                                                            false,
                                                                            _textPersonalization.GetPersonalizedText(TextStringIDs.SAGEID_EXPIRED_WARNING_MESSAGE),
                                                                            _webView2EnvironmentLocationPath, clientSageIdInfoDTO.UserSageIdLocale, _keepSessionOpenedWebView2);

                // Besides Authorization, the admin requests send X-Findity-ApiVersion 3 and
                // X-Findity-TokenProvider sage. The chart-of-accounts requests further down omit
                // the version header.
                var request = new HttpRequestMessage
                {
                    Method = HttpMethod.Get,
                    RequestUri = new Uri(endpoint),
                    Headers = {
                        { "authorization", "Bearer " + bearerToken },
                        { "X-Findity-ApiVersion", "3" },
                        { "X-Findity-TokenProvider", "sage" }
                    }
                };

                LoggerHelper.WriteDebugLine(LoggerHelper.GetCurrentMethodName(nameof(GetListPartners)), "Sending request. " + LoggerHelper.ProcessWebRequest(request, client.DefaultRequestHeaders));
                using (var response = await client.SendAsync(request))
                {
                    // Same handling as the export methods: the exception is caught a few lines
                    // below and turned into a null result.
                    if (!response.IsSuccessStatusCode)
                    {
                        throw new HttpRequestException(string.Format("Unexpected status code of {0}. Message received: ", response.StatusCode) + LoggerHelper.ProcessWebResponse(response));
                    }

                    // The body is read and returned raw, so the caller must deserialize it.
                    var lastMessageReceived = await response.Content.ReadAsStringAsync();
                    LoggerHelper.WriteDebugLine(LoggerHelper.GetCurrentMethodName(nameof(GetListPartners)), "Response received: " + LoggerHelper.ProcessWebResponse(response));

                    return lastMessageReceived;
                }
            }
            catch (Exception exc)
            {
                _LastErrorMessage = "Error during retrieval. Details: " + LoggerHelper.ProcessExceptionForLog(exc);
                LoggerHelper.WriteDebugLine(LoggerHelper.GetCurrentMethodName(nameof(GetListPartners)), _LastErrorMessage);
                return null;
            }
        }

        /// <summary>
        /// Lists organizations. It matches GetListPartners except for the admin/organizations path,
        /// so a change to token handling or headers usually has to be made in both methods.
        /// </summary>
        public async Task<string> GetListOrganizations(ClientSageIdInfoDTO clientSageIdInfoDTO)
        {
            LoggerHelper.WriteDebugLine(LoggerHelper.GetCurrentMethodName(nameof(GetListOrganizations)), "Starting");

            try
            {
                _LastErrorMessage = string.Empty;

                HttpClient client = _httpClient;

                string endpoint = GetExpensesBaseEndpoint(_sageExpensesEnvironment) + "admin/organizations";

                // This uses the same preparation order as GetListPartners: storage first, then the
                // token request that reads _tokenStorage.
                PrepareTokenStorage(clientSageIdInfoDTO.UserSageIdEmail, null);
                string bearerToken = await SageIdServiceHelper.GetAccessToken(clientSageIdInfoDTO.UserSageIdAppClientID, GetSageIDClientScope(), GetSageIDClientAudience(),
                                                                            SageIdServiceHelper.GetSageIDBaseURL(_sageExpensesEnvironment, clientSageIdInfoDTO), _tokenStorage,
                                                                            _textPersonalization.GetPersonalizedText(TextStringIDs.SAGEID_WINDOW_TITLE), false, clientSageIdInfoDTO.UserSageIdEmail, "", SageIdServiceHelper.GetContextHintForBusinessTokenIfRequested(clientSageIdInfoDTO),
                                                                            false,
                                                                            _textPersonalization.GetPersonalizedText(TextStringIDs.SAGEID_EXPIRED_WARNING_MESSAGE),
                                                                            _webView2EnvironmentLocationPath, clientSageIdInfoDTO.UserSageIdLocale, _keepSessionOpenedWebView2);

                // Same three headers as the partners request, so both list calls target the same
                // API version.
                var request = new HttpRequestMessage
                {
                    Method = HttpMethod.Get,
                    RequestUri = new Uri(endpoint),
                    Headers = {
                        { "authorization", "Bearer " + bearerToken },
                        { "X-Findity-ApiVersion", "3" },
                        { "X-Findity-TokenProvider", "sage" }
                    }
                };

                LoggerHelper.WriteDebugLine(LoggerHelper.GetCurrentMethodName(nameof(GetListOrganizations)), "Sending request. " + LoggerHelper.ProcessWebRequest(request, client.DefaultRequestHeaders));
                using (var response = await client.SendAsync(request))
                {
                    if (!response.IsSuccessStatusCode)
                    {
                        throw new HttpRequestException(string.Format("Unexpected status code of {0}. Message received: ", response.StatusCode) + LoggerHelper.ProcessWebResponse(response));
                    }

                    var lastMessageReceived = await response.Content.ReadAsStringAsync();
                    LoggerHelper.WriteDebugLine(LoggerHelper.GetCurrentMethodName(nameof(GetListOrganizations)), "Response received: " + LoggerHelper.ProcessWebResponse(response));

                    return lastMessageReceived;
                }
            }
            catch (Exception exc)
            {
                _LastErrorMessage = "Error during retrieval. Details: " + LoggerHelper.ProcessExceptionForLog(exc);
                LoggerHelper.WriteDebugLine(LoggerHelper.GetCurrentMethodName(nameof(GetListOrganizations)), _LastErrorMessage);
                return null;
            }
        }

        /// <summary>
        /// Creates an organization or edits an existing one, depending on whether organization.Id
        /// is set. Both cases use POST and send the whole object as JSON.
        /// </summary>
        public async Task<string> CreateOrEditOrganization(ClientSageIdInfoDTO clientSageIdInfoDTO, FindityOrganization organization)
        {
            LoggerHelper.WriteDebugLine(LoggerHelper.GetCurrentMethodName(nameof(CreateOrEditOrganization)), "Starting");

            try
            {
                _LastErrorMessage = string.Empty;

                HttpClient client = _httpClient;

                string endpoint = GetExpensesBaseEndpoint(_sageExpensesEnvironment) + "admin/organizations";

                PrepareTokenStorage(clientSageIdInfoDTO.UserSageIdEmail, null);
                string bearerToken = await SageIdServiceHelper.GetAccessToken(clientSageIdInfoDTO.UserSageIdAppClientID, GetSageIDClientScope(), GetSageIDClientAudience(),
                                                                            SageIdServiceHelper.GetSageIDBaseURL(_sageExpensesEnvironment, clientSageIdInfoDTO), _tokenStorage,
                                                                            _textPersonalization.GetPersonalizedText(TextStringIDs.SAGEID_WINDOW_TITLE), false, clientSageIdInfoDTO.UserSageIdEmail, "", SageIdServiceHelper.GetContextHintForBusinessTokenIfRequested(clientSageIdInfoDTO),
                                                                            false,
                                                                            _textPersonalization.GetPersonalizedText(TextStringIDs.SAGEID_EXPIRED_WARNING_MESSAGE),
                                                                            _webView2EnvironmentLocationPath, clientSageIdInfoDTO.UserSageIdLocale, _keepSessionOpenedWebView2);

                // Example: an Id of "42" posts to base + "admin/organizations/42", and a null,
                // empty or blank Id posts to base + "admin/organizations". organization is read
                // only after the token is obtained, so a null organization still goes through
                // token acquisition before failing into the catch.
                if (!string.IsNullOrWhiteSpace(organization.Id))
                {
                    endpoint += "/" + organization.Id;
                }

                // Serialized after the endpoint is fixed, with Newtonsoft default settings.
                var organizationJson = Newtonsoft.Json.JsonConvert.SerializeObject(organization);

                // The header order differs from the list methods, but the same three header values
                // are sent.
                var request = new HttpRequestMessage
                {
                    Method = HttpMethod.Post,
                    RequestUri = new Uri(endpoint),
                    Headers = {
                        { "authorization", "Bearer " + bearerToken },
                        { "X-Findity-TokenProvider", "sage" },
                        { "X-Findity-ApiVersion", "3" }
                    },
                    Content = new StringContent(organizationJson, System.Text.Encoding.UTF8, "application/json")
                };

                LoggerHelper.WriteDebugLine(LoggerHelper.GetCurrentMethodName(nameof(CreateOrEditOrganization)), "Sending request. " + LoggerHelper.ProcessWebRequest(request, client.DefaultRequestHeaders));
                using (var response = await client.SendAsync(request))
                {
                    if (!response.IsSuccessStatusCode)
                    {
                        throw new HttpRequestException(string.Format("Unexpected status code of {0}. Message received: ", response.StatusCode) + LoggerHelper.ProcessWebResponse(response));
                    }

                    // The response text is returned without checking it, for both the create case
                    // and the edit case.
                    var lastMessageReceived = await response.Content.ReadAsStringAsync();
                    LoggerHelper.WriteDebugLine(LoggerHelper.GetCurrentMethodName(nameof(CreateOrEditOrganization)), "Response received: " + LoggerHelper.ProcessWebResponse(response));

                    return lastMessageReceived;
                }
            }
            catch (Exception exc)
            {
                // Token failures, serialization errors and bad statuses all end here, so a null
                // result alone does not say whether the organization was changed on the server.
                _LastErrorMessage = "Error during retrieval. Details: " + LoggerHelper.ProcessExceptionForLog(exc);
                LoggerHelper.WriteDebugLine(LoggerHelper.GetCurrentMethodName(nameof(CreateOrEditOrganization)), _LastErrorMessage);
                return null;
            }
        }
        #endregion

        #region Expenses

        /// <summary>
        /// Reads the expense service data for one company. The token is requested before companyID
        /// is checked, so an empty companyID still goes through token acquisition before the method
        /// returns null.
        /// </summary>
        public async Task<string> GetChartOfAccounts(ClientSageIdInfoDTO clientSageIdInfoDTO, string companyID)
        {
            LoggerHelper.WriteDebugLine(LoggerHelper.GetCurrentMethodName(nameof(GetChartOfAccounts)), "Starting");

            try
            {
                _LastErrorMessage = string.Empty;

                HttpClient client = _httpClient;

                // The base comes from GetSageExpensesBaseEndpoint, while the other
                // admin/organizations calls in this file use GetExpensesBaseEndpoint.
                string endpoint = GetSageExpensesBaseEndpoint(_sageExpensesEnvironment) + "admin/organizations";

                PrepareTokenStorage(clientSageIdInfoDTO.UserSageIdEmail, null);
                string bearerToken = await SageIdServiceHelper.GetAccessToken(clientSageIdInfoDTO.UserSageIdAppClientID, GetSageIDClientScope(), GetSageIDClientAudience(),
                                                                            SageIdServiceHelper.GetSageIDBaseURL(_sageExpensesEnvironment, clientSageIdInfoDTO), _tokenStorage,
                                                                            _textPersonalization.GetPersonalizedText(TextStringIDs.SAGEID_WINDOW_TITLE), false, clientSageIdInfoDTO.UserSageIdEmail, "", SageIdServiceHelper.GetContextHintForBusinessTokenIfRequested(clientSageIdInfoDTO),
                                                                            false,
                                                                            _textPersonalization.GetPersonalizedText(TextStringIDs.SAGEID_EXPIRED_WARNING_MESSAGE),
                                                                            _webView2EnvironmentLocationPath, clientSageIdInfoDTO.UserSageIdLocale, _keepSessionOpenedWebView2);

                if (!string.IsNullOrWhiteSpace(companyID))
                {
                    // Example: companyID "C1" gives base +
                    // "admin/organizations/C1/expenseservice".
                    endpoint += "/" + companyID + "/expenseservice";
                }
                else
                {
                    _LastErrorMessage = "Error: companyID is null or empty";
                    LoggerHelper.WriteDebugLine(LoggerHelper.GetCurrentMethodName(nameof(GetChartOfAccounts)), _LastErrorMessage);
                    return null;
                }

                // Only Authorization and X-Findity-TokenProvider are sent here; this path has no
                // X-Findity-ApiVersion header.
                var request = new HttpRequestMessage
                {
                    Method = HttpMethod.Get,
                    RequestUri = new Uri(endpoint),
                    Headers = {
                        { "authorization", "Bearer " + bearerToken },
                        { "X-Findity-TokenProvider", "sage" }
                    }
                };

                LoggerHelper.WriteDebugLine(LoggerHelper.GetCurrentMethodName(nameof(GetChartOfAccounts)), "Sending request. " + LoggerHelper.ProcessWebRequest(request, client.DefaultRequestHeaders));
                using (var response = await client.SendAsync(request))
                {
                    if (!response.IsSuccessStatusCode)
                    {
                        throw new HttpRequestException(string.Format("Unexpected status code of {0}. Message received: ", response.StatusCode) + LoggerHelper.ProcessWebResponse(response));
                    }

                    var lastMessageReceived = await response.Content.ReadAsStringAsync();
                    LoggerHelper.WriteDebugLine(LoggerHelper.GetCurrentMethodName(nameof(GetChartOfAccounts)), "Response received: " + LoggerHelper.ProcessWebResponse(response));

                    // Returned unparsed; the caller turns this text into its own chart-of-accounts
                    // model.
                    return lastMessageReceived;
                }
            }
            catch (Exception exc)
            {
                _LastErrorMessage = "Error during retrieval. Details: " + LoggerHelper.ProcessExceptionForLog(exc);
                LoggerHelper.WriteDebugLine(LoggerHelper.GetCurrentMethodName(nameof(GetChartOfAccounts)), _LastErrorMessage);
                return null;
            }
        }

        /// <summary>
        /// Replaces the expense service data for one company with PUT, using the same URL that
        /// GetChartOfAccounts reads from.
        /// </summary>
        public async Task<string> UpdateChartOfAccounts(ClientSageIdInfoDTO clientSageIdInfoDTO, string companyID, FindityChartOfAccounts chartOfAccounts)
        {
            LoggerHelper.WriteDebugLine(LoggerHelper.GetCurrentMethodName(nameof(UpdateChartOfAccounts)), "Starting");

            try
            {
                _LastErrorMessage = string.Empty;

                HttpClient client = _httpClient;

                string endpoint = GetSageExpensesBaseEndpoint(_sageExpensesEnvironment) + "admin/organizations";

                PrepareTokenStorage(clientSageIdInfoDTO.UserSageIdEmail, null);
                string bearerToken = await SageIdServiceHelper.GetAccessToken(clientSageIdInfoDTO.UserSageIdAppClientID, GetSageIDClientScope(), GetSageIDClientAudience(),
                                                                            SageIdServiceHelper.GetSageIDBaseURL(_sageExpensesEnvironment, clientSageIdInfoDTO), _tokenStorage,
                                                                            _textPersonalization.GetPersonalizedText(TextStringIDs.SAGEID_WINDOW_TITLE), false, clientSageIdInfoDTO.UserSageIdEmail, "", SageIdServiceHelper.GetContextHintForBusinessTokenIfRequested(clientSageIdInfoDTO),
                                                                            false,
                                                                            _textPersonalization.GetPersonalizedText(TextStringIDs.SAGEID_EXPIRED_WARNING_MESSAGE),
                                                                            _webView2EnvironmentLocationPath, clientSageIdInfoDTO.UserSageIdLocale, _keepSessionOpenedWebView2);

                // This is the same check as in GetChartOfAccounts, and it also runs after the
                // token call.
                if (!string.IsNullOrWhiteSpace(companyID))
                {
                    // Example: companyID "C1" gives base +
                    // "admin/organizations/C1/expenseservice", the same URL as the read.
                    endpoint += "/" + companyID + "/expenseservice";
                }
                else
                {
                    _LastErrorMessage = "Error: companyID is null or empty";
                    LoggerHelper.WriteDebugLine(LoggerHelper.GetCurrentMethodName(nameof(UpdateChartOfAccounts)), _LastErrorMessage);
                    return null;
                }

                // Serialized only after the company check has passed, with Newtonsoft default
                // settings.
                var chartOfAccountsJson = Newtonsoft.Json.JsonConvert.SerializeObject(chartOfAccounts);

                // The headers match GetChartOfAccounts, and the body is sent as UTF-8 with content
                // type application/json.
                var request = new HttpRequestMessage
                {
                    Method = HttpMethod.Put,
                    RequestUri = new Uri(endpoint),
                    Headers = {
                        { "authorization", "Bearer " + bearerToken },
                        { "X-Findity-TokenProvider", "sage" }
                    },
                    Content = new StringContent(chartOfAccountsJson, System.Text.Encoding.UTF8, "application/json")
                };

                LoggerHelper.WriteDebugLine(LoggerHelper.GetCurrentMethodName(nameof(UpdateChartOfAccounts)), "Sending request. " + LoggerHelper.ProcessWebRequest(request, client.DefaultRequestHeaders));
                using (var response = await client.SendAsync(request))
                {
                    if (!response.IsSuccessStatusCode)
                    {
                        throw new HttpRequestException(string.Format("Unexpected status code of {0}. Message received: ", response.StatusCode) + LoggerHelper.ProcessWebResponse(response));
                    }

                    var lastMessageReceived = await response.Content.ReadAsStringAsync();
                    LoggerHelper.WriteDebugLine(LoggerHelper.GetCurrentMethodName(nameof(UpdateChartOfAccounts)), "Response received: " + LoggerHelper.ProcessWebResponse(response));

                    // The server's reply to the PUT is passed back unchanged; an empty reply gives
                    // an empty string, not null.
                    return lastMessageReceived;
                }
            }
            catch (Exception exc)
            {
                // Failures from the token request, serialization or the PUT all end here, leaving
                // _LastErrorMessage as the only record of the cause.
                _LastErrorMessage = "Error during retrieval. Details: " + LoggerHelper.ProcessExceptionForLog(exc);
                LoggerHelper.WriteDebugLine(LoggerHelper.GetCurrentMethodName(nameof(UpdateChartOfAccounts)), _LastErrorMessage);
                return null;
            }
        }

        #endregion

    }
}

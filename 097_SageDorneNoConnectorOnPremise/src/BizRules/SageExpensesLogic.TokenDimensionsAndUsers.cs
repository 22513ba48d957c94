/*
 * Wraps the expense service's REST endpoints that manage one company's chart of accounts, custom
 * dimensions, users and exports. Every public method follows the same steps. It logs a start line,
 * clears the shared _LastErrorMessage, builds a URL from the environment's base endpoint plus a
 * company path, and rejects a blank id by returning null. It then sends one request on the shared
 * _httpClient with a bearer header set on that request alone. On a success status the raw response
 * body comes back as a string for the caller to parse. Any failure, including a non-success
 * status, is caught inside the method, so the caller gets null and reads the reason from
 * _LastErrorMessage, which reflects only the latest call on this instance.
 */
using Newtonsoft.Json;
using Sage.DorneNo.Connector.OnPremise.BizRules.Helpers;
using Sage.DorneNo.Connector.OnPremise.BizRules.Models;
using System;
using System.Collections.Generic;
using System.Net.Http;
using System.Security;
using System.Text;
using System.Threading.Tasks;

namespace Sage.DorneNo.Connector.OnPremise.BizRules
{
    public partial class SageExpensesLogic :IDisposable
    {
        #region PUBLIC METHODS

        /// <summary>
        /// Sends the whole chart of accounts as one PUT to
        /// admin/organizations/{companyID}/expenseservice. It returns the response body on success,
        /// and null when companyID is blank or anything fails.
        /// </summary>
        public async Task<string> UpdateChartOfAccounts(SecureString bearerToken, string companyID, FindityChartOfAccounts chartOfAccounts )
        {
            LoggerHelper.WriteDebugLine(LoggerHelper.GetCurrentMethodName(), "Starting");

            string _JsonResponse;

            try
            {
                // Cleared before anything else so that text left by an earlier call is never read
                // as this call's outcome. After a successful call it stays empty.
                _LastErrorMessage = string.Empty;
                // Local alias of the client shared by every method here. Its default headers and
                // settings apply to each request, which is why nothing per-call is set on it.
                var client = _httpClient;

                // The fixed path is appended with no separator added in this method. With
                // companyID "123", the branch below yields the base followed by
                // "admin/organizations/123/expenseservice".
                var fullUri = GetSageExpensesBaseEndpoint(_sageExpensesEnvironment) + "admin/organizations";

                // IsNullOrWhiteSpace rejects null, "" and "   " alike. The id is concatenated as
                // given, without URL encoding, so a value that makes the string an invalid URI
                // fails in new Uri and ends up in the catch below.
                if (!string.IsNullOrWhiteSpace(companyID))
                {
                    fullUri += "/" + companyID + "/expenseservice";
                }
                else
                {
                    // Returns before any network I/O. The caller tells this case apart from a
                    // service failure only by the message text.
                    _LastErrorMessage = "Error: companyID is null or empty";
                    LoggerHelper.WriteDebugLine(LoggerHelper.GetCurrentMethodName(), _LastErrorMessage );
                    return null;
                }

                // The token is converted to a plain string and added to this request's headers,
                // not to the client's defaults, so the shared client never carries one caller's
                // token into another call. The body uses Newtonsoft's default settings, and a null
                // chartOfAccounts serializes to the literal null and is still sent.
                HttpRequestMessage request = new HttpRequestMessage
                {
                    Method = HttpMethod.Put,
                    RequestUri = new Uri(fullUri),
                    Headers =
                    {
                        { "authorization", "Bearer " + SecureStringHelper.ConvertFromSecureString(bearerToken) },
                    },
                    Content = new StringContent(JsonConvert.SerializeObject(chartOfAccounts), Encoding.UTF8, "application/json")
                };

                // The client's default headers are logged together with the request's own because
                // both go out on the wire.
                LoggerHelper.WriteDebugLine(LoggerHelper.GetCurrentMethodName(), "Sending request. " + LoggerHelper.ProcessWebRequest(request, client.DefaultRequestHeaders));

                // The using block disposes the response once the body has been read. No
                // cancellation token is passed, so the wait is bounded only by the client's
                // Timeout; a timeout surfaces as a TaskCanceledException, which the catch below
                // turns into a null return.
                using (var response = await client.SendAsync(request))
                {
                    // Throwing here instead of returning sends a bad status through the same catch
                    // as transport errors. The status code and the processed response text then
                    // reach _LastErrorMessage in one format.
                    if (!response.IsSuccessStatusCode)
                        throw new HttpRequestException(string.Format("Unexpected status code of {0}. Message received: ", response.StatusCode) + LoggerHelper.ProcessWebResponse(response));

                    // A success with an empty body returns "" rather than null, so null always
                    // means failure.
                    _JsonResponse = await response.Content.ReadAsStringAsync();
                    LoggerHelper.WriteDebugLine(LoggerHelper.GetCurrentMethodName(), "Response received: " + LoggerHelper.ProcessWebResponse(response));
                    return _JsonResponse;
                }
            }
            catch (System.Exception e)
            {
                // Catches every exception raised after validation: URI parsing, token conversion,
                // serialization, the send itself and the status check above. The message prefix is
                // the same for reads and writes.
                _LastErrorMessage = "Error during retrieval. Details: " + LoggerHelper.ProcessExceptionForLog(e);
                LoggerHelper.WriteDebugLine(LoggerHelper.GetCurrentMethodName(), _LastErrorMessage );
                return null;
            }
        }

        /// <summary>
        /// Reads the company's custom dimensions with a GET on the same customdimensions URL that
        /// CreateDimensions writes with PUT. The HTTP method alone selects read or write.
        /// </summary>
        public async Task<string> GetListDimensions(SecureString bearerToken, string companyID  )
        {
            LoggerHelper.WriteDebugLine(LoggerHelper.GetCurrentMethodName(), "Starting");

            string _JsonResponse;

            try
            {
                _LastErrorMessage = string.Empty;
                var client = _httpClient;

                var fullUri = GetSageExpensesBaseEndpoint(_sageExpensesEnvironment) + "admin/organizations";
                if (!string.IsNullOrWhiteSpace(companyID))
                {
                    fullUri += "/" + companyID + "/customdimensions";
                }
                else
                {
                    _LastErrorMessage = "Error: companyID is null or empty";
                    LoggerHelper.WriteDebugLine(LoggerHelper.GetCurrentMethodName(), _LastErrorMessage );
                    return null;
                }

                // A GET carries no content, so the only per-request header is the bearer token.
                HttpRequestMessage request = new HttpRequestMessage
                {
                    Method = HttpMethod.Get,
                    RequestUri = new Uri(fullUri),
                    Headers =
                    {
                        { "authorization", "Bearer " + SecureStringHelper.ConvertFromSecureString(bearerToken) },
                    }
                };

                LoggerHelper.WriteDebugLine(LoggerHelper.GetCurrentMethodName(), "Sending request. " + LoggerHelper.ProcessWebRequest(request, client.DefaultRequestHeaders));

                using (var response = await client.SendAsync(request))
                {
                    // As in the other methods, this throw is caught a few lines below and never
                    // reaches the caller.
                    if (!response.IsSuccessStatusCode)
                        throw new HttpRequestException(string.Format("Unexpected status code of {0}. Message received: ", response.StatusCode) + LoggerHelper.ProcessWebResponse(response));

                    _JsonResponse = await response.Content.ReadAsStringAsync();
                    LoggerHelper.WriteDebugLine(LoggerHelper.GetCurrentMethodName(), "Response received: " + LoggerHelper.ProcessWebResponse(response));

                    return _JsonResponse;
                }
            }
            catch (System.Exception e)
            {
                _LastErrorMessage = "Error during retrieval. Details: " + LoggerHelper.ProcessExceptionForLog(e);
                LoggerHelper.WriteDebugLine(LoggerHelper.GetCurrentMethodName(), _LastErrorMessage );
                return null;
            }
        }

        /// <summary>
        /// Sends the supplied dimensions as a JSON array in one PUT to customdimensions. An empty
        /// list serializes to [] and is still sent, so the service, not this method, decides what
        /// an empty update means.
        /// </summary>
        public async Task<string> CreateDimensions(SecureString bearerToken, string companyID, List<FindityDimension> newDimensions )
        {
            LoggerHelper.WriteDebugLine(LoggerHelper.GetCurrentMethodName(), "Starting");

            string _JsonResponse;

            try
            {
                _LastErrorMessage = string.Empty;
                var client = _httpClient;

                var fullUri = GetSageExpensesBaseEndpoint(_sageExpensesEnvironment) + "admin/organizations";

                if (!string.IsNullOrWhiteSpace(companyID))
                {
                    // Same URL as GetListDimensions, so any path change must be made in both
                    // places.
                    fullUri += "/" + companyID + "/customdimensions";
                }
                else
                {
                    _LastErrorMessage = "Error: companyID is null or empty";
                    LoggerHelper.WriteDebugLine(LoggerHelper.GetCurrentMethodName(), _LastErrorMessage );
                    return null;
                }

                HttpRequestMessage request = new HttpRequestMessage
                {
                    Method = HttpMethod.Put,
                    RequestUri = new Uri(fullUri),
                    Headers =
                    {
                        { "authorization", "Bearer " + SecureStringHelper.ConvertFromSecureString(bearerToken) },
                    },
                    Content = new StringContent(JsonConvert.SerializeObject(newDimensions), Encoding.UTF8, "application/json")
                };

                LoggerHelper.WriteDebugLine(LoggerHelper.GetCurrentMethodName(), "Sending request. " + LoggerHelper.ProcessWebRequest(request, client.DefaultRequestHeaders));

                using (var response = await client.SendAsync(request))
                {
                    // A rejected PUT reports through _LastErrorMessage exactly like a failed read.
                    if (!response.IsSuccessStatusCode)
                        throw new HttpRequestException(string.Format("Unexpected status code of {0}. Message received: ", response.StatusCode) + LoggerHelper.ProcessWebResponse(response));

                    _JsonResponse = await response.Content.ReadAsStringAsync();
                    LoggerHelper.WriteDebugLine(LoggerHelper.GetCurrentMethodName(), "Response received: " + LoggerHelper.ProcessWebResponse(response));

                    // The raw body is returned unparsed. Whatever the service echoes back after
                    // the PUT is left to the caller.
                    return _JsonResponse;
                }
            }
            catch (System.Exception e)
            {
                _LastErrorMessage = "Error during retrieval. Details: " + LoggerHelper.ProcessExceptionForLog(e);
                LoggerHelper.WriteDebugLine(LoggerHelper.GetCurrentMethodName(), _LastErrorMessage );
                return null;
            }
        }

        /// <summary>
        /// Reads one dimension's value list. Both ids are needed: with companyID "123" and
        /// dimensionID "7", the URL ends in "admin/organizations/123/customdimensions/7/list".
        /// </summary>
        public async Task<string> GetListDimensionValues(SecureString bearerToken, string companyID, string dimensionID)
        {
            LoggerHelper.WriteDebugLine(LoggerHelper.GetCurrentMethodName(), "Starting");

            string _JsonResponse;

            try
            {
                _LastErrorMessage = string.Empty;
                var client = _httpClient;

                var fullUri = GetSageExpensesBaseEndpoint(_sageExpensesEnvironment) + "admin/organizations";
                // Both ids must be non-blank. If either is blank, the method returns null with one
                // combined message that does not say which id was missing.
                if (!string.IsNullOrWhiteSpace(companyID) && !string.IsNullOrWhiteSpace(dimensionID) )
                {
                    fullUri += "/" + companyID + "/customdimensions/" + dimensionID + "/list" ;
                }
                else
                {
                    _LastErrorMessage = "Error: companyID or dimensionID is null or empty";
                    LoggerHelper.WriteDebugLine(LoggerHelper.GetCurrentMethodName(), _LastErrorMessage );
                    return null;
                }

                // Read-only request, so the dimension's values on the service are left as they
                // are.
                HttpRequestMessage request = new HttpRequestMessage
                {
                    Method = HttpMethod.Get,
                    RequestUri = new Uri(fullUri),
                    Headers =
                    {
                        { "authorization", "Bearer " + SecureStringHelper.ConvertFromSecureString(bearerToken) },
                    }
                };

                LoggerHelper.WriteDebugLine(LoggerHelper.GetCurrentMethodName(), "Sending request. " + LoggerHelper.ProcessWebRequest(request, client.DefaultRequestHeaders));

                using (var response = await client.SendAsync(request))
                {
                    if (!response.IsSuccessStatusCode)
                        throw new HttpRequestException(string.Format("Unexpected status code of {0}. Message received: ", response.StatusCode) + LoggerHelper.ProcessWebResponse(response));

                    _JsonResponse = await response.Content.ReadAsStringAsync();
                    LoggerHelper.WriteDebugLine(LoggerHelper.GetCurrentMethodName(), "Response received: " + LoggerHelper.ProcessWebResponse(response));

                    return _JsonResponse;
                }
            }
            catch (System.Exception e)
            {
                _LastErrorMessage = "Error during retrieval. Details: " + LoggerHelper.ProcessExceptionForLog(e);
                LoggerHelper.WriteDebugLine(LoggerHelper.GetCurrentMethodName(), _LastErrorMessage );
                return null;
            }
        }

        /// <summary>
        /// Writes a dimension's value list with a PUT to the same
        /// customdimensions/{dimensionID}/list URL that GetListDimensionValues reads. A later read
        /// therefore reflects what was sent here, subject to the service.
        /// </summary>
        public async Task<string> UpdateDimensionValues(SecureString bearerToken, string companyID, 
                        string dimensionID, FindityDimensionValues dimensionValues)
        {
            LoggerHelper.WriteDebugLine(LoggerHelper.GetCurrentMethodName(), "Starting");

            string _JsonResponse;

            try
            {
                _LastErrorMessage = string.Empty;
                var client = _httpClient;

                var fullUri = GetSageExpensesBaseEndpoint(_sageExpensesEnvironment) + "admin/organizations";

                // Same two-id check as GetListDimensionValues, and it returns null before any
                // request is built.
                if (!string.IsNullOrWhiteSpace(companyID) && !string.IsNullOrWhiteSpace(dimensionID))
                {
                    fullUri += "/" + companyID + "/customdimensions/" + dimensionID + "/list" ;
                }
                else
                {
                    _LastErrorMessage = "Error: companyID or dimensionID is null or empty";
                    LoggerHelper.WriteDebugLine(LoggerHelper.GetCurrentMethodName(), _LastErrorMessage );
                    return null;
                }

                // The whole FindityDimensionValues object is serialized as the body. Which values
                // it holds, and how the service applies them, depends entirely on that object.
                HttpRequestMessage request = new HttpRequestMessage
                {
                    Method = HttpMethod.Put,
                    RequestUri = new Uri(fullUri),
                    Headers =
                    {
                        { "authorization", "Bearer " + SecureStringHelper.ConvertFromSecureString(bearerToken) },
                    },
                    Content = new StringContent(JsonConvert.SerializeObject(dimensionValues), Encoding.UTF8, "application/json")
                };

                LoggerHelper.WriteDebugLine(LoggerHelper.GetCurrentMethodName(), "Sending request. " + LoggerHelper.ProcessWebRequest(request, client.DefaultRequestHeaders));

                using (var response = await client.SendAsync(request))
                {
                    if (!response.IsSuccessStatusCode)
                        throw new HttpRequestException(string.Format("Unexpected status code of {0}. Message received: ", response.StatusCode) + LoggerHelper.ProcessWebResponse(response));

                    _JsonResponse = await response.Content.ReadAsStringAsync();
                    LoggerHelper.WriteDebugLine(LoggerHelper.GetCurrentMethodName(), "Response received: " + LoggerHelper.ProcessWebResponse(response));

                    return _JsonResponse;
                }
            }
            catch (System.Exception e)
            {
                _LastErrorMessage = "Error during retrieval. Details: " + LoggerHelper.ProcessExceptionForLog(e);
                LoggerHelper.WriteDebugLine(LoggerHelper.GetCurrentMethodName(), _LastErrorMessage );
                return null;
            }
        }

        /// <summary>
        /// Sends a list of users as one PUT to the company's users endpoint, which GetListUsers
        /// reads with GET. Nothing here sets a role or filters the list; the payload alone decides
        /// what is added.
        /// </summary>
        public async Task<string> AddBusinessOwner(SecureString bearerToken, string companyID, List<FindityUser> newUsers)
        {
            LoggerHelper.WriteDebugLine(LoggerHelper.GetCurrentMethodName(), "Starting");

            string _JsonResponse;

            try
            {
                _LastErrorMessage = string.Empty;
                var client = _httpClient;

                var fullUri = GetSageExpensesBaseEndpoint(_sageExpensesEnvironment) + "admin/organizations";

                if (!string.IsNullOrWhiteSpace(companyID))
                {
                    // Same users path as GetListUsers.
                    fullUri += "/" + companyID + "/users";
                }
                else
                {
                    _LastErrorMessage = "Error: companyID is null or empty";
                    LoggerHelper.WriteDebugLine(LoggerHelper.GetCurrentMethodName(), _LastErrorMessage );
                    return null;
                }

                HttpRequestMessage request = new HttpRequestMessage
                {
                    Method = HttpMethod.Put,
                    RequestUri = new Uri(fullUri),
                    Headers =
                    {
                        { "authorization", "Bearer " + SecureStringHelper.ConvertFromSecureString(bearerToken) },
                    },
                    Content = new StringContent(JsonConvert.SerializeObject(newUsers), Encoding.UTF8, "application/json")
                };

                LoggerHelper.WriteDebugLine(LoggerHelper.GetCurrentMethodName(), "Sending request. " + LoggerHelper.ProcessWebRequest(request, client.DefaultRequestHeaders));

                using (var response = await client.SendAsync(request))
                {
                    if (!response.IsSuccessStatusCode)
                        throw new HttpRequestException(string.Format("Unexpected status code of {0}. Message received: ", response.StatusCode) + LoggerHelper.ProcessWebResponse(response));

                    _JsonResponse = await response.Content.ReadAsStringAsync();
                    LoggerHelper.WriteDebugLine(LoggerHelper.GetCurrentMethodName(), "Response received: " + LoggerHelper.ProcessWebResponse(response));

                    return _JsonResponse;
                }
            }
            catch (System.Exception e)
            {
                _LastErrorMessage = "Error during retrieval. Details: " + LoggerHelper.ProcessExceptionForLog(e);
                LoggerHelper.WriteDebugLine(LoggerHelper.GetCurrentMethodName(), _LastErrorMessage );
                return null;
            }
        }

        /// <summary>
        /// Lists the company's users with a GET on the users endpoint. It returns the JSON text or
        /// null, with the reason in _LastErrorMessage.
        /// </summary>
        public async Task<string> GetListUsers(SecureString bearerToken, string companyID)
        {
            LoggerHelper.WriteDebugLine(LoggerHelper.GetCurrentMethodName(), "Starting");

            string _JsonResponse;

            try
            {
                _LastErrorMessage = string.Empty;
                var client = _httpClient;

                var fullUri = GetSageExpensesBaseEndpoint(_sageExpensesEnvironment) + "admin/organizations";
                if (!string.IsNullOrWhiteSpace(companyID))
                {
                    fullUri += "/" + companyID + "/users";
                }
                else
                {
                    _LastErrorMessage = "Error: companyID is null or empty";
                    LoggerHelper.WriteDebugLine(LoggerHelper.GetCurrentMethodName(), _LastErrorMessage );
                    return null;
                }

                HttpRequestMessage request = new HttpRequestMessage
                {
                    Method = HttpMethod.Get,
                    RequestUri = new Uri(fullUri),
                    Headers =
                    {
                        { "authorization", "Bearer " + SecureStringHelper.ConvertFromSecureString(bearerToken) },
                    }
                };

                LoggerHelper.WriteDebugLine(LoggerHelper.GetCurrentMethodName(), "Sending request. " + LoggerHelper.ProcessWebRequest(request, client.DefaultRequestHeaders));

                using (var response = await client.SendAsync(request))
                {
                    // A non-success status such as an authorization failure takes the same path as
                    // a network error: the caller sees null and reads the message.
                    if (!response.IsSuccessStatusCode)
                        throw new HttpRequestException(string.Format("Unexpected status code of {0}. Message received: ", response.StatusCode) + LoggerHelper.ProcessWebResponse(response));

                    _JsonResponse = await response.Content.ReadAsStringAsync();
                    LoggerHelper.WriteDebugLine(LoggerHelper.GetCurrentMethodName(), "Response received: " + LoggerHelper.ProcessWebResponse(response));

                    return _JsonResponse;
                }
            }
            catch (System.Exception e)
            {
                _LastErrorMessage = "Error during retrieval. Details: " + LoggerHelper.ProcessExceptionForLog(e);
                LoggerHelper.WriteDebugLine(LoggerHelper.GetCurrentMethodName(), _LastErrorMessage );
                return null;
            }
        }

        /// <summary>
        /// Lists exports through a different base path than the other methods,
        /// v1/connect/organizations, with an optional filter for unprocessed exports.
        /// </summary>
        public async Task<string> GetListExports(SecureString bearerToken, string companyID, bool onlyPendingExports )
        {
            LoggerHelper.WriteDebugLine(LoggerHelper.GetCurrentMethodName(), "Starting");

            string _JsonResponse;

            try
            {
                _LastErrorMessage = string.Empty;
                var client = _httpClient;

                // Unlike the admin/organizations methods, this one uses the connect path, so a
                // change to one base path does not affect the other.
                var fullUri = GetSageExpensesBaseEndpoint(_sageExpensesEnvironment) + "v1/connect/organizations";
                if (!string.IsNullOrWhiteSpace(companyID))
                {
                    // The integrationPluginName query value is fixed in the code, so only exports
                    // for that plugin name are requested.
                    fullUri += "/" + companyID + "/exports?integrationPluginName=ce-integration-sage50-connector-app";
                    // With companyID "42" and onlyPendingExports true, the URL ends in
                    // "organizations/42/exports?integrationPluginName=ce-integration-sage50-connector-app&processed=false".
                    // When the flag is false, no processed parameter is sent at all.
                    if (onlyPendingExports)
                    {
                        fullUri += "&processed=false";
                    }
                }
                else
                {
                    _LastErrorMessage = "Error: companyID is null or empty";
                    LoggerHelper.WriteDebugLine(LoggerHelper.GetCurrentMethodName(), _LastErrorMessage );
                    return null;
                }

                HttpRequestMessage request = new HttpRequestMessage
                {
                    Method = HttpMethod.Get,
                    RequestUri = new Uri(fullUri),
                    Headers =
                    {
                        { "authorization", "Bearer " + SecureStringHelper.ConvertFromSecureString(bearerToken) },
                    }
                };

                LoggerHelper.WriteDebugLine(LoggerHelper.GetCurrentMethodName(), "Sending request. " + LoggerHelper.ProcessWebRequest(request, client.DefaultRequestHeaders));

                using (var response = await client.SendAsync(request))
                {
                    if (!response.IsSuccessStatusCode)
                        throw new HttpRequestException(string.Format("Unexpected status code of {0}. Message received: ", response.StatusCode) + LoggerHelper.ProcessWebResponse(response));

                    _JsonResponse = await response.Content.ReadAsStringAsync();
                    LoggerHelper.WriteDebugLine(LoggerHelper.GetCurrentMethodName(), "Response received: " + LoggerHelper.ProcessWebResponse(response));

                    // The export list is returned as raw JSON, and matching entries against what
                    // was already handled is left to the caller.
                    return _JsonResponse;
                }
            }
            catch (System.Exception e)
            {
                // As elsewhere, a failed export listing yields null. The caller should check for
                // null before parsing, then read this message.
                _LastErrorMessage = "Error during retrieval. Details: " + LoggerHelper.ProcessExceptionForLog(e);
                LoggerHelper.WriteDebugLine(LoggerHelper.GetCurrentMethodName(), _LastErrorMessage );
                return null;
            }
        }

        #endregion
    }
}

/*
 * Calls the expenses service's organization admin API to read and write one company's custom
 * dimensions, the value list of a single dimension, and its users. Each public method runs the
 * same steps in order: clear _LastErrorMessage, prepare token storage for the user's email, get a
 * bearer token through SageIdServiceHelper, build a URL under admin/organizations/{companyID}, and
 * send one request on the shared _httpClient. Write methods serialize their argument with
 * Newtonsoft and PUT it to the same URL that the matching read method uses with GET. On success
 * the raw response body string comes back unparsed. A missing ID, a token failure, a non-success
 * status or any exception gives null, with the reason left in _LastErrorMessage.
 */
using Newtonsoft.Json;
using Sage.DorneNo.Connector.OnPremise.BizRules.DTO;
using Sage.DorneNo.Connector.OnPremise.BizRules.Helpers;
using Sage.DorneNo.Connector.OnPremise.BizRules.Models;
using Sage.DorneNo.Connector.OnPremise.TextPersonalization;
using static Sage.DorneNo.Connector.OnPremise.BizRules.SageSXSLogic;
using System;
using System.Collections.Generic;
using System.Net.Http;
using System.Text;
using System.Threading.Tasks;

namespace Sage.DorneNo.Connector.OnPremise.BizRules
{
    public partial class SageExpensesLogic : IDisposable
    {
        /// <summary>
        /// Reads the custom dimensions defined for companyID and returns the response body as an
        /// unparsed JSON string. A null result means failure, and the reason is in
        /// _LastErrorMessage. An empty string is a success whose body was empty.
        /// </summary>
        public async Task<string> GetListDimensions(ClientSageIdInfoDTO clientSageIdInfoDTO, string companyID)
        {
            // The method name is passed as a literal string, and every log line in this method
            // uses it, so a rename must update each call.
            LoggerHelper.WriteDebugLine(LoggerHelper.GetCurrentMethodName("GetListDimensions"), "Starting");
            try
            {
                // 0) Prepare environment
                _LastErrorMessage = string.Empty;
                // Copies the shared client into a local. Per-request headers go on the
                // HttpRequestMessage below rather than on DefaultRequestHeaders, so calls made
                // through the same client do not change each other's headers.
                var httpClient = _httpClient;
                // Plain concatenation with no separator added, so the base endpoint must already
                // end with a slash. Otherwise "admin/organizations" is glued onto the last path
                // segment of the base.
                string endpoint = GetSageExpensesBaseEndpoint(_sageExpensesEnvironment) + "admin/organizations";
                // Called with the user's email before the token request that receives
                // _tokenStorage, so the storage is prepared for this user first. Keep this call
                // ahead of GetAccessToken.
                PrepareTokenStorage(clientSageIdInfoDTO.UserSageIdEmail);

                // 1) Acquire access token needed to access gateway API
                var gatewayAccess = await SageIdServiceHelper.GetAccessToken(
                              clientSageIdInfoDTO.UserSageIdAppClientID, GetSageIDClientScope(), GetSageIDClientAudience(),
                              SageIdServiceHelper.GetSageIDBaseURL(_sageExpensesEnvironment, clientSageIdInfoDTO),
                              _tokenStorage,
                              _textPersonalization.GetPersonalizedText(TextStringIDs.SAGEID_WINDOW_TITLE), false,
                              clientSageIdInfoDTO.UserSageIdEmail, "",
                              SageIdServiceHelper.GetContextHintForBusinessTokenIfRequested(clientSageIdInfoDTO),
                              false, _textPersonalization.GetPersonalizedText(TextStringIDs.SAGEID_EXPIRED_WARNING_MESSAGE), _webView2EnvironmentLocationPath, clientSageIdInfoDTO.UserSageIdLocale,
                              _keepSessionOpenedWebView2);

                // IsNullOrWhiteSpace rejects null, "" and strings such as "   ". The check runs
                // after the token has been acquired, so a rejected companyID still goes through
                // token acquisition first.
                if (!string.IsNullOrWhiteSpace(companyID))
                {
                    // For companyID "42" the path ends in
                    // "admin/organizations/42/customdimensions". companyID is inserted as given,
                    // with no URL escaping.
                    endpoint = endpoint + "/" + companyID + "/customdimensions";
                }
                else
                {
                    // Returns null without throwing, so this case reaches the caller the same way
                    // as the failures handled in the catch block.
                    _LastErrorMessage = "Error: companyID is null or empty";
                    LoggerHelper.WriteDebugLine(LoggerHelper.GetCurrentMethodName("GetListDimensions"), _LastErrorMessage);
                    return null;
                }

                // 2) Assemble request
                var request = new HttpRequestMessage()
                {
                    Method = HttpMethod.Get,
                    RequestUri = new Uri(endpoint),
                    Headers = {
                        { "authorization", $"Bearer {gatewayAccess}" },
                        { "X-Findity-TokenProvider", "sage" }
                    }
                };
                // DefaultRequestHeaders is passed with the request so the logged text can include
                // the client-wide headers as well as the two set on the message.
                LoggerHelper.WriteDebugLine(LoggerHelper.GetCurrentMethodName("GetListDimensions"), $"Sending request. {LoggerHelper.ProcessWebRequest(request, httpClient.DefaultRequestHeaders)}");

                // 3) Make gateway request
                using (var response = await httpClient.SendAsync(request))
                {
                    // A non-success status becomes an exception so that it goes through the single
                    // catch block below. That block turns it into a null return and a message, and
                    // this method never lets it escape.
                    if (!response.IsSuccessStatusCode)
                    {
                        throw new HttpRequestException($"Unexpected status code of {response.StatusCode}. Message received: " + LoggerHelper.ProcessWebResponse(response));
                    }
                    // The body is read inside the using block because the response, and its
                    // content, is disposed when the block exits.
                    var responseBody = await response.Content.ReadAsStringAsync();

                    string jsonSerializedRetData = responseBody;

                    LoggerHelper.WriteDebugLine(LoggerHelper.GetCurrentMethodName("GetListDimensions"), $"Response received: " + LoggerHelper.ProcessWebResponse(response));
                    // The JSON is returned as received, so callers do their own deserialization
                    // against the response shape.
                    return jsonSerializedRetData;
                }
            }
            catch (Exception ex)
            {
                // Catches every exception raised in the try block, including a null
                // clientSageIdInfoDTO (which fails at the first property access), token errors, a
                // malformed URI and the status exception above. The message prefix reads
                // "retrieval" for every method in this file, whether it reads or writes.
                _LastErrorMessage = "Error during retrieval. Details: " + LoggerHelper.ProcessExceptionForLog(ex);
                LoggerHelper.WriteDebugLine(LoggerHelper.GetCurrentMethodName("GetListDimensions"), _LastErrorMessage);
                return null;
            }

        }

        /// <summary>
        /// Sends newDimensions as a PUT to the company's customdimensions URL and returns the raw
        /// response body. A null result means failure, with the reason in _LastErrorMessage.
        /// </summary>
        public async Task<string> CreateDimensions(ClientSageIdInfoDTO clientSageIdInfoDTO, string companyID, List<FindityDimension> newDimensions)
        {
            LoggerHelper.WriteDebugLine(LoggerHelper.GetCurrentMethodName("CreateDimensions"), "Starting");
            try
            {
                // 0) Prepare environment
                _LastErrorMessage = string.Empty;
                var httpClient = _httpClient;
                // Builds the same base path as GetListDimensions. The methods that share a URL
                // differ only in the HTTP method and whether a body is sent.
                string endpoint = GetSageExpensesBaseEndpoint(_sageExpensesEnvironment) + "admin/organizations";
                PrepareTokenStorage(clientSageIdInfoDTO.UserSageIdEmail);

                // 1) Acquire access token needed to access gateway API
                var gatewayAccess = await SageIdServiceHelper.GetAccessToken(
                              clientSageIdInfoDTO.UserSageIdAppClientID, GetSageIDClientScope(), GetSageIDClientAudience(),
                              SageIdServiceHelper.GetSageIDBaseURL(_sageExpensesEnvironment, clientSageIdInfoDTO),
                              _tokenStorage,
                              _textPersonalization.GetPersonalizedText(TextStringIDs.SAGEID_WINDOW_TITLE), false,
                              clientSageIdInfoDTO.UserSageIdEmail, "",
                              SageIdServiceHelper.GetContextHintForBusinessTokenIfRequested(clientSageIdInfoDTO),
                              false, _textPersonalization.GetPersonalizedText(TextStringIDs.SAGEID_EXPIRED_WARNING_MESSAGE), _webView2EnvironmentLocationPath, clientSageIdInfoDTO.UserSageIdLocale,
                              _keepSessionOpenedWebView2);

                if (!string.IsNullOrWhiteSpace(companyID))
                {
                    // The PUT body is newDimensions serialized by JsonConvert as UTF-8
                    // application/json. An empty list is sent as [], and a null list is sent as
                    // the JSON literal null rather than being rejected here.
                    endpoint = endpoint + "/" + companyID + "/customdimensions";
                }
                else
                {
                    _LastErrorMessage = "Error: companyID is null or empty";
                    LoggerHelper.WriteDebugLine(LoggerHelper.GetCurrentMethodName("CreateDimensions"), _LastErrorMessage);
                    return null;
                }

                // 2) Assemble request
                var request = new HttpRequestMessage()
                {
                    Method = HttpMethod.Put,
                    RequestUri = new Uri(endpoint),
                    Headers = {
                        { "authorization", $"Bearer {gatewayAccess}" },
                        { "X-Findity-TokenProvider", "sage" }
                    },
                    Content = new StringContent(JsonConvert.SerializeObject(newDimensions), Encoding.UTF8, "application/json")
                };
                LoggerHelper.WriteDebugLine(LoggerHelper.GetCurrentMethodName("CreateDimensions"), $"Sending request. {LoggerHelper.ProcessWebRequest(request, httpClient.DefaultRequestHeaders)}");

                // 3) Make gateway request
                using (var response = await httpClient.SendAsync(request))
                {
                    // The status check happens before the body is read, so a failed PUT never
                    // returns the server's error body as if it were a result. That body only
                    // appears inside _LastErrorMessage via ProcessWebResponse.
                    if (!response.IsSuccessStatusCode)
                    {
                        throw new HttpRequestException($"Unexpected status code of {response.StatusCode}. Message received: " + LoggerHelper.ProcessWebResponse(response));
                    }
                    var responseBody = await response.Content.ReadAsStringAsync();

                    LoggerHelper.WriteDebugLine(LoggerHelper.GetCurrentMethodName("CreateDimensions"), $"Response received: " + LoggerHelper.ProcessWebResponse(response));
                    // Returns whatever the server sent back for the PUT. The string may be empty
                    // if the server replies with no body.
                    return responseBody;
                }
            }
            catch (Exception ex)
            {
                // Same handling as the other methods: any exception, including a JSON
                // serialization failure of newDimensions, ends in null plus a message.
                _LastErrorMessage = "Error during retrieval. Details: " + LoggerHelper.ProcessExceptionForLog(ex);
                LoggerHelper.WriteDebugLine(LoggerHelper.GetCurrentMethodName("CreateDimensions"), _LastErrorMessage);
                return null;
            }
        }

        /// <summary>
        /// Reads the value list of one custom dimension of one company. Both IDs are required, and
        /// the raw JSON body is returned, or null on failure.
        /// </summary>
        public async Task<string> GetListDimensionValues(ClientSageIdInfoDTO clientSageIdInfoDTO, string companyID, string dimensionID)
        {
            LoggerHelper.WriteDebugLine(LoggerHelper.GetCurrentMethodName("GetListDimensionValues"), "Starting");
            try
            {
                // 0) Prepare environment
                _LastErrorMessage = string.Empty;
                var httpClient = _httpClient;
                string endpoint = GetSageExpensesBaseEndpoint(_sageExpensesEnvironment) + "admin/organizations";
                PrepareTokenStorage(clientSageIdInfoDTO.UserSageIdEmail);

                // 1) Acquire access token needed to access gateway API
                var gatewayAccess = await SageIdServiceHelper.GetAccessToken(
                              clientSageIdInfoDTO.UserSageIdAppClientID, GetSageIDClientScope(), GetSageIDClientAudience(),
                              SageIdServiceHelper.GetSageIDBaseURL(_sageExpensesEnvironment, clientSageIdInfoDTO),
                              _tokenStorage,
                              _textPersonalization.GetPersonalizedText(TextStringIDs.SAGEID_WINDOW_TITLE), false,
                              clientSageIdInfoDTO.UserSageIdEmail, "",
                              SageIdServiceHelper.GetContextHintForBusinessTokenIfRequested(clientSageIdInfoDTO),
                              false, _textPersonalization.GetPersonalizedText(TextStringIDs.SAGEID_EXPIRED_WARNING_MESSAGE), _webView2EnvironmentLocationPath, clientSageIdInfoDTO.UserSageIdLocale,
                              _keepSessionOpenedWebView2);

                // Both IDs must be non-blank. If either is null, empty or whitespace, nothing is
                // sent and the combined message below is set.
                if (!string.IsNullOrWhiteSpace(companyID) && !string.IsNullOrWhiteSpace(dimensionID))
                {
                    // For companyID "42" and dimensionID "7" the path ends in
                    // "admin/organizations/42/customdimensions/7/list". UpdateDimensionValues uses
                    // this same URL for its PUT.
                    endpoint = endpoint + "/" + companyID + "/customdimensions/" + dimensionID + "/list";
                }
                else
                {
                    // The message does not say which of the two IDs failed the check.
                    _LastErrorMessage = "Error: companyID or dimensionID is null or empty";
                    LoggerHelper.WriteDebugLine(LoggerHelper.GetCurrentMethodName("GetListDimensionValues"), _LastErrorMessage);
                    return null;
                }

                // 2) Assemble request
                var request = new HttpRequestMessage()
                {
                    Method = HttpMethod.Get,
                    RequestUri = new Uri(endpoint),
                    Headers = {
                        { "authorization", $"Bearer {gatewayAccess}" },
                        { "X-Findity-TokenProvider", "sage" }
                    }
                };
                LoggerHelper.WriteDebugLine(LoggerHelper.GetCurrentMethodName("GetListDimensionValues"), $"Sending request. {LoggerHelper.ProcessWebRequest(request, httpClient.DefaultRequestHeaders)}");

                // 3) Make gateway request
                using (var response = await httpClient.SendAsync(request))
                {
                    if (!response.IsSuccessStatusCode)
                    {
                        throw new HttpRequestException($"Unexpected status code of {response.StatusCode}. Message received: " + LoggerHelper.ProcessWebResponse(response));
                    }
                    // Read before the response is disposed. An empty body yields "" and not null,
                    // so callers can tell an empty success from a failure.
                    var responseBody = await response.Content.ReadAsStringAsync();

                    string jsonSerializedRetData = responseBody;

                    LoggerHelper.WriteDebugLine(LoggerHelper.GetCurrentMethodName("GetListDimensionValues"), $"Response received: " + LoggerHelper.ProcessWebResponse(response));
                    // The local copy changes nothing; the body string is returned unchanged.
                    return jsonSerializedRetData;
                }
            }
            catch (Exception ex)
            {
                // Leaves the last failure in _LastErrorMessage. The field is cleared at the start
                // of every call, so a later successful call on the same instance leaves it empty
                // again.
                _LastErrorMessage = "Error during retrieval. Details: " + LoggerHelper.ProcessExceptionForLog(ex);
                LoggerHelper.WriteDebugLine(LoggerHelper.GetCurrentMethodName("GetListDimensionValues"), _LastErrorMessage);
                return null;
            }
        }

        /// <summary>
        /// Replaces or updates the value list of one dimension by sending dimensionValues as a PUT
        /// to the dimension's list URL. The raw response body is returned, or null on failure.
        /// </summary>
        public async Task<string> UpdateDimensionValues(ClientSageIdInfoDTO clientSageIdInfoDTO, string companyID, string dimensionID, FindityDimensionValues dimensionValues)
        {
            LoggerHelper.WriteDebugLine(LoggerHelper.GetCurrentMethodName("UpdateDimensionValues"), "Starting");
            try
            {
                // 0) Prepare environment
                _LastErrorMessage = string.Empty;
                var httpClient = _httpClient;
                string endpoint = GetSageExpensesBaseEndpoint(_sageExpensesEnvironment) + "admin/organizations";
                PrepareTokenStorage(clientSageIdInfoDTO.UserSageIdEmail);

                // 1) Acquire access token needed to access gateway API
                var gatewayAccess = await SageIdServiceHelper.GetAccessToken(
                              clientSageIdInfoDTO.UserSageIdAppClientID, GetSageIDClientScope(), GetSageIDClientAudience(),
                              SageIdServiceHelper.GetSageIDBaseURL(_sageExpensesEnvironment, clientSageIdInfoDTO),
                              _tokenStorage,
                              _textPersonalization.GetPersonalizedText(TextStringIDs.SAGEID_WINDOW_TITLE), false,
                              clientSageIdInfoDTO.UserSageIdEmail, "",
                              SageIdServiceHelper.GetContextHintForBusinessTokenIfRequested(clientSageIdInfoDTO),
                              false, _textPersonalization.GetPersonalizedText(TextStringIDs.SAGEID_EXPIRED_WARNING_MESSAGE), _webView2EnvironmentLocationPath, clientSageIdInfoDTO.UserSageIdLocale,
                              _keepSessionOpenedWebView2);

                if (!string.IsNullOrWhiteSpace(companyID) && !string.IsNullOrWhiteSpace(dimensionID))
                {
                    // Same URL as GetListDimensionValues. The only differences are the PUT method
                    // and the JSON body built from dimensionValues.
                    endpoint = endpoint + "/" + companyID + "/customdimensions/" + dimensionID + "/list";
                }
                else
                {
                    _LastErrorMessage = "Error: companyID or dimensionID is null or empty";
                    LoggerHelper.WriteDebugLine(LoggerHelper.GetCurrentMethodName("UpdateDimensionValues"), _LastErrorMessage);
                    return null;
                }

                // 2) Assemble request
                var request = new HttpRequestMessage()
                {
                    Method = HttpMethod.Put,
                    RequestUri = new Uri(endpoint),
                    Headers = {
                        { "authorization", $"Bearer {gatewayAccess}" },
                        { "X-Findity-TokenProvider", "sage" }
                    },
                    Content = new StringContent(JsonConvert.SerializeObject(dimensionValues), Encoding.UTF8, "application/json")
                };
                LoggerHelper.WriteDebugLine(LoggerHelper.GetCurrentMethodName("UpdateDimensionValues"), $"Sending request. {LoggerHelper.ProcessWebRequest(request, httpClient.DefaultRequestHeaders)}");

                // 3) Make gateway request
                using (var response = await httpClient.SendAsync(request))
                {
                    if (!response.IsSuccessStatusCode)
                    {
                        // As in the other methods, this exception is caught below and never
                        // reaches the caller. Check the return value for null instead of wrapping
                        // the call in a try block.
                        throw new HttpRequestException($"Unexpected status code of {response.StatusCode}. Message received: " + LoggerHelper.ProcessWebResponse(response));
                    }
                    var responseBody = await response.Content.ReadAsStringAsync();

                    string jsonSerializedRetData = responseBody;

                    LoggerHelper.WriteDebugLine(LoggerHelper.GetCurrentMethodName("UpdateDimensionValues"), $"Response received: " + LoggerHelper.ProcessWebResponse(response));
                    // A successful PUT returns the server's response text, which may be empty.
                    return jsonSerializedRetData;
                }
            }
            catch (Exception ex)
            {
                // A null dimensionValues is not caught as an error here; it is serialized as the
                // JSON literal null and sent. Only exceptions and the ID check lead to this path.
                _LastErrorMessage = "Error during retrieval. Details: " + LoggerHelper.ProcessExceptionForLog(ex);
                LoggerHelper.WriteDebugLine(LoggerHelper.GetCurrentMethodName("UpdateDimensionValues"), _LastErrorMessage);
                return null;
            }
        }

        /// <summary>
        /// Sends the whole newUsers list as a PUT to the company's users URL in one request. It
        /// returns the raw response body, or null with _LastErrorMessage set on failure.
        /// </summary>
        public async Task<string> AddBusinessOwner(ClientSageIdInfoDTO clientSageIdInfoDTO, string companyID, List<FindityUser> newUsers)
        {
            LoggerHelper.WriteDebugLine(LoggerHelper.GetCurrentMethodName("AddBusinessOwner"), "Starting");
            try
            {
                // 0) Prepare environment
                _LastErrorMessage = string.Empty;
                var httpClient = _httpClient;
                string endpoint = GetSageExpensesBaseEndpoint(_sageExpensesEnvironment) + "admin/organizations";
                PrepareTokenStorage(clientSageIdInfoDTO.UserSageIdEmail);

                // 1) Acquire access token needed to access gateway API
                var gatewayAccess = await SageIdServiceHelper.GetAccessToken(
                              clientSageIdInfoDTO.UserSageIdAppClientID, GetSageIDClientScope(), GetSageIDClientAudience(),
                              SageIdServiceHelper.GetSageIDBaseURL(_sageExpensesEnvironment, clientSageIdInfoDTO),
                              _tokenStorage,
                              _textPersonalization.GetPersonalizedText(TextStringIDs.SAGEID_WINDOW_TITLE), false,
                              clientSageIdInfoDTO.UserSageIdEmail, "",
                              SageIdServiceHelper.GetContextHintForBusinessTokenIfRequested(clientSageIdInfoDTO),
                              false, _textPersonalization.GetPersonalizedText(TextStringIDs.SAGEID_EXPIRED_WARNING_MESSAGE), _webView2EnvironmentLocationPath, clientSageIdInfoDTO.UserSageIdLocale,
                              _keepSessionOpenedWebView2);

                // Only companyID is checked. The users list is not checked for null or emptiness
                // before it is serialized into the request body.
                if (!string.IsNullOrWhiteSpace(companyID))
                {
                    // For companyID "42" the path ends in "admin/organizations/42/users".
                    // GetListUsers uses this same URL for its GET.
                    endpoint = endpoint + "/" + companyID + "/users";
                }
                else
                {
                    _LastErrorMessage = "Error: companyID is null or empty";
                    LoggerHelper.WriteDebugLine(LoggerHelper.GetCurrentMethodName("AddBusinessOwner"), _LastErrorMessage);
                    return null;
                }

                // 2) Assemble request
                var request = new HttpRequestMessage()
                {
                    Method = HttpMethod.Put,
                    RequestUri = new Uri(endpoint),
                    Headers = {
                        { "authorization", $"Bearer {gatewayAccess}" },
                        { "X-Findity-TokenProvider", "sage" }
                    },
                    Content = new StringContent(JsonConvert.SerializeObject(newUsers), Encoding.UTF8, "application/json")
                };
                LoggerHelper.WriteDebugLine(LoggerHelper.GetCurrentMethodName("AddBusinessOwner"), $"Sending request. {LoggerHelper.ProcessWebRequest(request, httpClient.DefaultRequestHeaders)}");

                // 3) Make gateway request
                using (var response = await httpClient.SendAsync(request))
                {
                    // Any non-2xx status from the users PUT is turned into an exception, so
                    // partial acceptance reported through an error status is seen by the caller
                    // only as null plus the logged response.
                    if (!response.IsSuccessStatusCode)
                    {
                        throw new HttpRequestException($"Unexpected status code of {response.StatusCode}. Message received: " + LoggerHelper.ProcessWebResponse(response));
                    }
                    var responseBody = await response.Content.ReadAsStringAsync();

                    LoggerHelper.WriteDebugLine(LoggerHelper.GetCurrentMethodName("AddBusinessOwner"), $"Response received: " + LoggerHelper.ProcessWebResponse(response));
                    // The response text is returned unchanged, so the caller decides how to read
                    // what the server reports about the added users.
                    return responseBody;
                }
            }
            catch (Exception ex)
            {
                _LastErrorMessage = "Error during retrieval. Details: " + LoggerHelper.ProcessExceptionForLog(ex);
                LoggerHelper.WriteDebugLine(LoggerHelper.GetCurrentMethodName("AddBusinessOwner"), _LastErrorMessage);
                return null;
            }
        }

        /// <summary>
        /// Reads the users of one company from the users URL and returns the unparsed JSON body, or
        /// null with the reason in _LastErrorMessage.
        /// </summary>
        public async Task<string> GetListUsers(ClientSageIdInfoDTO clientSageIdInfoDTO, string companyID)
        {
            LoggerHelper.WriteDebugLine(LoggerHelper.GetCurrentMethodName("GetListUsers"), "Starting");
            try
            {
                // 0) Prepare environment
                _LastErrorMessage = string.Empty;
                var httpClient = _httpClient;
                string endpoint = GetSageExpensesBaseEndpoint(_sageExpensesEnvironment) + "admin/organizations";
                // Called before every request, as in the other methods, so each call prepares
                // storage for whatever email the DTO carries at that moment.
                PrepareTokenStorage(clientSageIdInfoDTO.UserSageIdEmail);

                // 1) Acquire access token needed to access gateway API
                var gatewayAccess = await SageIdServiceHelper.GetAccessToken(
                              clientSageIdInfoDTO.UserSageIdAppClientID, GetSageIDClientScope(), GetSageIDClientAudience(),
                              SageIdServiceHelper.GetSageIDBaseURL(_sageExpensesEnvironment, clientSageIdInfoDTO),
                              _tokenStorage,
                              _textPersonalization.GetPersonalizedText(TextStringIDs.SAGEID_WINDOW_TITLE), false,
                              clientSageIdInfoDTO.UserSageIdEmail, "",
                              SageIdServiceHelper.GetContextHintForBusinessTokenIfRequested(clientSageIdInfoDTO),
                              false, _textPersonalization.GetPersonalizedText(TextStringIDs.SAGEID_EXPIRED_WARNING_MESSAGE), _webView2EnvironmentLocationPath, clientSageIdInfoDTO.UserSageIdLocale,
                              _keepSessionOpenedWebView2);

                // The token was already requested before this check, so an empty companyID can
                // still show a sign-in prompt before the method returns null.
                if (!string.IsNullOrWhiteSpace(companyID))
                {
                    endpoint = endpoint + "/" + companyID + "/users";
                }
                else
                {
                    _LastErrorMessage = "Error: companyID is null or empty";
                    LoggerHelper.WriteDebugLine(LoggerHelper.GetCurrentMethodName("GetListUsers"), _LastErrorMessage);
                    return null;
                }

                // 2) Assemble request
                var request = new HttpRequestMessage()
                {
                    Method = HttpMethod.Get,
                    RequestUri = new Uri(endpoint),
                    Headers = {
                        { "authorization", $"Bearer {gatewayAccess}" },
                        { "X-Findity-TokenProvider", "sage" }
                    }
                };

                LoggerHelper.WriteDebugLine(LoggerHelper.GetCurrentMethodName("GetListUsers"), $"Sending request. {LoggerHelper.ProcessWebRequest(request, httpClient.DefaultRequestHeaders)}");

                // 3) Make gateway request
                using (var response = await httpClient.SendAsync(request))
                {
                    if (!response.IsSuccessStatusCode)
                    {
                        // The thrown message combines the status code with the processed response.
                        // The catch below wraps it again with its own prefix before storing it.
                        throw new HttpRequestException($"Unexpected status code of {response.StatusCode}. Message received: " + LoggerHelper.ProcessWebResponse(response));
                    }
                    var responseBody = await response.Content.ReadAsStringAsync();

                    string jsonSerializedRetData = responseBody;

                    LoggerHelper.WriteDebugLine(LoggerHelper.GetCurrentMethodName("GetListUsers"), $"Response received: " + LoggerHelper.ProcessWebResponse(response));
                    // Returns the JSON list exactly as received, so the caller deserializes it
                    // into user objects itself.
                    return jsonSerializedRetData;
                }
            }
            catch (Exception ex)
            {
                // Because _LastErrorMessage is a single instance field, overlapping calls on the
                // same object write to the same field. Read it right after the null result it
                // explains.
                _LastErrorMessage = "Error during retrieval. Details: " + LoggerHelper.ProcessExceptionForLog(ex);
                LoggerHelper.WriteDebugLine(LoggerHelper.GetCurrentMethodName("GetListUsers"), _LastErrorMessage);
                return null;
            }
        }
    }
}

/*
 * Part of SageExpensesLogic that calls the expenses export API, manages SageID token storage and
 * checks the data needed to authorize. Each of the three HTTP methods follows the same steps. It
 * clears _LastErrorMessage, points the shared _tokenStorage at the user's folder through
 * PrepareTokenStorage, and gets a bearer token from SageIdServiceHelper.GetAccessToken. It then
 * builds a URL under v1/connect/organizations and returns the raw response body. On failure it
 * returns null and sets _LastErrorMessage instead of throwing. SageIdLogin runs under _lock and
 * returns the token as a SecureString. CheckMandatoryDataForSageExpensesAuthorize throws
 * ArgumentException at the first missing field and turns empty strings into null in place.
 */
using Newtonsoft.Json;
using Sage.DorneNo.Connector.OnPremise.BizRules.DTO;
using Sage.DorneNo.Connector.OnPremise.BizRules.Helpers;
using Sage.DorneNo.Connector.OnPremise.BizRules.Models;
using Sage.DorneNo.Connector.OnPremise.TextPersonalization;
using System;
using System.Collections.Generic;
using System.Diagnostics;
using System.IO;
using System.Linq;
using System.Net.Http;
using System.Reflection;
using System.Security;
using System.Text;
using System.Threading.Tasks;
using static Sage.DorneNo.Connector.OnPremise.BizRules.Helpers.LoggerHelper;

namespace Sage.DorneNo.Connector.OnPremise.BizRules
{
    public partial class SageExpensesLogic : IDisposable
    {
        /// <summary>
        /// Returns the raw JSON body of the export list for companyID, or null on any failure, with
        /// the reason left in _LastErrorMessage. The token is requested before companyID is
        /// checked, so a blank companyID still goes through token acquisition before null is
        /// returned.
        /// </summary>
        public async Task<string> GetListExports(ClientSageIdInfoDTO clientSageIdInfoDTO, string companyID, bool onlyPendingExports)
        {
            LoggerHelper.WriteDebugLine($"{LoggerHelper.GetCurrentMethodName(nameof(GetListExports))}", "Starting");

            try
            {
                // Cleared first so a caller never reads a message left over from an earlier call
                // after this one succeeds.
                _LastErrorMessage = string.Empty;

                // The instance-wide client is shared by all calls. Per-call headers go on the
                // request message, so DefaultRequestHeaders stays unchanged.
                HttpClient httpClient = _httpClient;


                // The base endpoint must end with a slash because "v1" is appended directly,
                // giving "<base>v1/connect/organizations".
                string endpoint = $"{GetSageExpensesBaseEndpoint(_sageExpensesEnvironment)}v1/connect/organizations";

                // Process tokens - use token provider
                PrepareTokenStorage(clientSageIdInfoDTO.UserSageIdEmail);



                // Uses the _tokenStorage just prepared for this email. The seventh argument is
                // false and the eighth is the DTO email, in the same positions where SageIdLogin
                // passes forceUserLogin and defaultEmail. The expired-session warning text is
                // supplied here but not in SageIdLogin.
                string accessToken = await Helpers.SageIdServiceHelper.GetAccessToken(
                    clientSageIdInfoDTO.UserSageIdAppClientID,
                    GetSageIDClientScope(),
                    GetSageIDClientAudience(),
                    Helpers.SageIdServiceHelper.GetSageIDBaseURL(_sageExpensesEnvironment, clientSageIdInfoDTO),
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

                // Example: companyID "C1" with onlyPendingExports true gives
                // "<base>v1/connect/organizations/C1/exports?integrationPluginName=ce-integration-sage50-connector-app&processed=false".
                // companyID is inserted as is, without escaping.
                if (!string.IsNullOrWhiteSpace(companyID))
                {
                    endpoint += $"/{companyID}/exports?integrationPluginName=ce-integration-sage50-connector-app";

                    if (onlyPendingExports)
                    {
                        // Starts with "&" because the query string was already opened by
                        // integrationPluginName.
                        endpoint += $"&processed=false";
                    }
                }
                else
                {
                    // A blank companyID gives the same null return as a failed request, so callers
                    // must check _LastErrorMessage to tell the two apart.
                    _LastErrorMessage = "Error: companyID is null or empty";

                    LoggerHelper.WriteDebugLine($"{LoggerHelper.GetCurrentMethodName(nameof(GetListExports))}", _LastErrorMessage);

                    return null;

                }

                //Build the new API call GET request
                var newRequest = new HttpRequestMessage()
                {
                    Method = HttpMethod.Get,
                    RequestUri = new Uri(endpoint),
                    Headers =
                        {
                            { "authorization", $"Bearer {accessToken}" },
                            { "X-Findity-TokenProvider", "sage" }
                        },
                };

                // The request is logged before sending, so the log still shows what was attempted
                // if SendAsync throws.
                LoggerHelper.WriteDebugLine($"{LoggerHelper.GetCurrentMethodName(nameof(GetListExports))}", $"Sending request. {LoggerHelper.ProcessWebRequest(newRequest, httpClient.DefaultRequestHeaders)}");

                using HttpResponseMessage response = await httpClient.SendAsync(newRequest);

                // A non-success status becomes an exception so that it reaches the same catch
                // block as network and token errors, carrying the status code and processed
                // response text.
                if (!response.IsSuccessStatusCode)
                {
                    throw new HttpRequestException($"Unexpected status code of {response.StatusCode}. Message received: " + LoggerHelper.ProcessWebResponse(response));
                }

                // A successful empty body comes back as an empty string, not null, so null always
                // means failure.
                string stringResult = await response.Content.ReadAsStringAsync();

                LoggerHelper.WriteDebugLine($"{LoggerHelper.GetCurrentMethodName(nameof(GetListExports))}", $"Response received: " + LoggerHelper.ProcessWebResponse(response));

                return stringResult;
            }
            catch (Exception exception)
            {
                // Catches everything raised in the try block, including failures in
                // PrepareTokenStorage, token acquisition or Uri parsing, and turns them into a
                // null result with the message stored.
                _LastErrorMessage = $"Error during retrieval. Details: {LoggerHelper.ProcessExceptionForLog(exception)}";

                LoggerHelper.WriteDebugLine($"{LoggerHelper.GetCurrentMethodName(nameof(GetListExports))}", _LastErrorMessage);

                return null;
            }
        }

        /// <summary>
        /// Returns the raw body of one export's content for companyID and exportID, or null with
        /// _LastErrorMessage set. The steps match GetListExports apart from the base endpoint and
        /// the path.
        /// </summary>
        public async Task<string> GetExportContent(ClientSageIdInfoDTO clientSageIdInfoDTO, string companyID, string exportID)
        {
            LoggerHelper.WriteDebugLine($"{LoggerHelper.GetCurrentMethodName(nameof(GetExportContent))}", "Starting");

            try
            {
                _LastErrorMessage = string.Empty;

                HttpClient httpClient = _httpClient;


                // The base comes from GetFindityApiEndpoint, whereas the list and status calls use
                // GetSageExpensesBaseEndpoint. Changing one helper does not move the other
                // requests.
                string endpoint = $"{GetFindityApiEndpoint(_sageExpensesEnvironment)}v1/connect/organizations";

                // Process tokens - use token provider
                PrepareTokenStorage(clientSageIdInfoDTO.UserSageIdEmail);

                string accessToken = await Helpers.SageIdServiceHelper.GetAccessToken(
                    clientSageIdInfoDTO.UserSageIdAppClientID,
                    GetSageIDClientScope(),
                    GetSageIDClientAudience(),
                    Helpers.SageIdServiceHelper.GetSageIDBaseURL(_sageExpensesEnvironment, clientSageIdInfoDTO),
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

                // Both identifiers are required. For example, "C1" and "E9" give
                // "<base>v1/connect/organizations/C1/exports/E9/export".
                if (!string.IsNullOrWhiteSpace(companyID) && !string.IsNullOrWhiteSpace(exportID))
                {
                    endpoint += $"/{companyID}/exports/{exportID}/export";
                }
                else
                {
                    _LastErrorMessage = "Error: companyID or exportID is null or empty";

                    LoggerHelper.WriteDebugLine($"{LoggerHelper.GetCurrentMethodName(nameof(GetExportContent))}", _LastErrorMessage);

                    return null;
                }

                //Build the new API call GET request
                var newRequest = new HttpRequestMessage()
                {
                    Method = HttpMethod.Get,
                    RequestUri = new Uri(endpoint),
                    Headers =
                        {
                            { "authorization", $"Bearer {accessToken}" },
                            { "X-Findity-TokenProvider", "sage" }
                        },
                };

                // Logged before sending, in the same way as the list call.
                LoggerHelper.WriteDebugLine($"{LoggerHelper.GetCurrentMethodName(nameof(GetExportContent))}", $"Sending request. {LoggerHelper.ProcessWebRequest(newRequest, httpClient.DefaultRequestHeaders)}");

                using HttpResponseMessage response = await httpClient.SendAsync(newRequest);

                // Any non-success status is handled through the catch block, which returns null.
                if (!response.IsSuccessStatusCode)
                {
                    throw new HttpRequestException($"Unexpected status code of {response.StatusCode}. Message received: " + LoggerHelper.ProcessWebResponse(response));
                }

                string stringResult = await response.Content.ReadAsStringAsync();

                LoggerHelper.WriteDebugLine($"{LoggerHelper.GetCurrentMethodName(nameof(GetExportContent))}", $"Response received: " + LoggerHelper.ProcessWebResponse(response));

                return stringResult;
            }
            catch (Exception exception)
            {
                // Any exception here, including token or URI errors, ends as a null return with
                // this message.
                _LastErrorMessage = $"Error during retrieval. Details: {LoggerHelper.ProcessExceptionForLog(exception)}";

                LoggerHelper.WriteDebugLine($"{LoggerHelper.GetCurrentMethodName(nameof(GetExportContent))}", _LastErrorMessage);

                return null;
            }
        }

        /// <summary>
        /// Sends voucherUpdates as a JSON PUT to the export's updatestatus path and returns the
        /// response body, or null with _LastErrorMessage set. The token and validation steps match
        /// GetExportContent.
        /// </summary>
        public async Task<string> UpdateVoucherStatus(ClientSageIdInfoDTO clientSageIdInfoDTO, string companyID, string exportID, FindityVoucherUpdates voucherUpdates)
        {
            LoggerHelper.WriteDebugLine($"{LoggerHelper.GetCurrentMethodName(nameof(UpdateVoucherStatus))}", "Starting");

            try
            {
                _LastErrorMessage = string.Empty;

                HttpClient httpClient = _httpClient;


                string endpoint = $"{GetSageExpensesBaseEndpoint(_sageExpensesEnvironment)}v1/connect/organizations";

                // Process tokens - use token provider
                PrepareTokenStorage(clientSageIdInfoDTO.UserSageIdEmail);

                string accessToken = await Helpers.SageIdServiceHelper.GetAccessToken(
                    clientSageIdInfoDTO.UserSageIdAppClientID,
                    GetSageIDClientScope(),
                    GetSageIDClientAudience(),
                    Helpers.SageIdServiceHelper.GetSageIDBaseURL(_sageExpensesEnvironment, clientSageIdInfoDTO),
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

                if (!string.IsNullOrWhiteSpace(companyID) && !string.IsNullOrWhiteSpace(exportID))
                {
                    // Example: "C1" and "E9" give
                    // "<base>v1/connect/organizations/C1/exports/E9/updatestatus". The base comes
                    // from GetSageExpensesBaseEndpoint, as in the list call.
                    endpoint += $"/{companyID}/exports/{exportID}/updatestatus";
                }
                else
                {
                    _LastErrorMessage = "Error: companyID or exportID is null or empty";

                    LoggerHelper.WriteDebugLine($"{LoggerHelper.GetCurrentMethodName(nameof(UpdateVoucherStatus))}", _LastErrorMessage);

                    return null;
                }

                //Build the new API call PUT request
                var newRequest = new HttpRequestMessage()
                {
                    Method = HttpMethod.Put,
                    RequestUri = new Uri(endpoint),
                    Headers =
                        {
                            { "authorization", $"Bearer {accessToken}" },
                            { "X-Findity-TokenProvider", "sage" }
                        },
                    Content = new StringContent(JsonConvert.SerializeObject(voucherUpdates), Encoding.UTF8, "application/json")
                };

                // The JSON content is attached before this log line, so the logged message is the
                // complete request that will be sent.
                LoggerHelper.WriteDebugLine($"{LoggerHelper.GetCurrentMethodName(nameof(UpdateVoucherStatus))}", $"Sending request. {LoggerHelper.ProcessWebRequest(newRequest, httpClient.DefaultRequestHeaders)}");

                using HttpResponseMessage response = await httpClient.SendAsync(newRequest);

                // An unsuccessful update is reported through the catch block rather than as a
                // returned body.
                if (!response.IsSuccessStatusCode)
                {
                    throw new HttpRequestException($"Unexpected status code of {response.StatusCode}. Message received: " + LoggerHelper.ProcessWebResponse(response));
                }

                string stringResult = await response.Content.ReadAsStringAsync();

                LoggerHelper.WriteDebugLine($"{LoggerHelper.GetCurrentMethodName(nameof(UpdateVoucherStatus))}", $"Response received: " + LoggerHelper.ProcessWebResponse(response));

                return stringResult;
            }
            catch (Exception exception)
            {
                // The message says "retrieval" even for this update call, so log searches should
                // not rely on the wording to tell operations apart.
                _LastErrorMessage = $"Error during retrieval. Details: {LoggerHelper.ProcessExceptionForLog(exception)}";

                LoggerHelper.WriteDebugLine($"{LoggerHelper.GetCurrentMethodName(nameof(UpdateVoucherStatus))}", _LastErrorMessage);

                return null;
            }
        }

        /// <summary>
        /// Exactly the same than authentication but it doesn't ask for the Token but only changes the TokenStorage to ensure all login is based on given userID
        /// </summary>
        public void UpdateTokenStorageLocation(string userID, Guid? datasetID)
        {
            // Unlike the HTTP methods, failures here are logged and rethrown rather than turned
            // into a null result.
            LoggerHelper.WriteDebugLine($"{LoggerHelper.GetCurrentMethodName(nameof(UpdateTokenStorageLocation))}", "Starting");

            try
            {
                // Process tokens - use token provider
                PrepareTokenStorage(userID, datasetID);
            }
            catch (Exception t)
            {
                LoggerHelper.WriteDebugLine($"{LoggerHelper.GetCurrentMethodName(nameof(UpdateTokenStorageLocation))}", $"Unexpected exception during token storage location update: {LoggerHelper.ProcessExceptionForLog(t)}");
                throw;
            }
        }

        private void PrepareTokenStorage(string userID, Guid? datasetID = null)
        {
            LoggerHelper.WriteDebugLine($"{LoggerHelper.GetCurrentMethodName(nameof(PrepareTokenStorage))}", "Starting");

            try
            {
                // Process tokens - use token provider
                string tokenStorageLocationPath = string.IsNullOrWhiteSpace(_tokenStorageLocationPath) ?
                    Path.GetDirectoryName(Assembly.GetExecutingAssembly().Location) :
                    _tokenStorageLocationPath;

                // A blank userID falls back to one fixed folder name, so every call without a user
                // shares the same token storage.
                string tokenStorageLocation = string.IsNullOrWhiteSpace(userID) ? "StoreToken " : userID; //Store token is used in the case of no userId exists
                tokenStorageLocation = Path.Combine(tokenStorageLocationPath, tokenStorageLocation);

                if (datasetID.HasValue)
                {
                    _ = datasetID.Value; //We know it has a value
                    // The dataset id is appended to the last path segment rather than added as a
                    // subfolder, so each user and dataset pair gets a sibling location such as
                    // "u1_G" next to "u1".
                    tokenStorageLocation = $"{tokenStorageLocation}_{datasetID.Value}";
                }

                LoggerHelper.WriteDebugLine($"{LoggerHelper.GetCurrentMethodName(nameof(PrepareTokenStorage))}", $"Creating new token storage with location {tokenStorageLocation}");

                // Uses an exact, case-sensitive string comparison. A path that differs only in
                // letter case creates a new TokenStorageHelper, and a matching path keeps the
                // existing instance and its loaded state.
                if (_tokenStorage == default || _tokenStorage.StorageLocation != tokenStorageLocation)
                {
                    _tokenStorage = new TokenStorageHelper(tokenStorageLocation);
                }
            }
            catch (Exception t)
            {
                LoggerHelper.WriteDebugLine($"{LoggerHelper.GetCurrentMethodName(nameof(PrepareTokenStorage))}", $"Unexpected exception during token storage preparation: {LoggerHelper.ProcessExceptionForLog(t)}");
                throw;
            }
        }

        /// <summary>
        /// Gets a SageID access token as a SecureString, letting the caller force a fresh login and
        /// pre-fill the email. It uses whatever _tokenStorage was last prepared and does not call
        /// PrepareTokenStorage itself.
        /// </summary>
        public async Task<SecureString> SageIdLogin(ClientSageIdInfoDTO clientSageIdInfoDTO, bool forceUserLogin, string defaultEmail)
        {
            LoggerHelper.WriteDebugLine($"{LoggerHelper.GetCurrentMethodName(nameof(SageIdLogin))}", "Starting");

            // Checked before the lock is taken, so a missing user ID fails at once without waiting
            // on other logins.
            if (string.IsNullOrEmpty(_userID))
            {
                throw new ArgumentException($"User ID parameter on Biz Rule creation is mandatory to perform SageID/SXS related operations");
            }

            // Only one SageIdLogin runs at a time on this instance. The export methods above do
            // not take this lock.
            await _lock.WaitAsync();
            try
            {

                // The expired-session message is passed as empty here, whereas the export calls
                // supply personalized warning text in that position.
                return await Helpers.SageIdServiceHelper.GetAccessTokenAsSecureString(
                    clientSageIdInfoDTO.UserSageIdAppClientID,
                     GetSageIDClientScope(),
                    GetSageIDClientAudience(),
                    Helpers.SageIdServiceHelper.GetSageIDBaseURL(_sageExpensesEnvironment, clientSageIdInfoDTO),
                    _tokenStorage,
                    _textPersonalization.GetPersonalizedText(TextStringIDs.SAGEID_WINDOW_TITLE),
                    forceUserLogin,
                    defaultEmail,
                    "",
                    SageIdServiceHelper.GetContextHintForBusinessTokenIfRequested(clientSageIdInfoDTO),
                    false,
                    "",
                    _webView2EnvironmentLocationPath,
                    clientSageIdInfoDTO.UserSageIdLocale,
                    _keepSessionOpenedWebView2);

            }
            catch (Exception e)
            {
                // Logs and rethrows with the original stack. The finally block still releases the
                // lock.
                LoggerHelper.WriteDebugLine(LoggerHelper.GetCurrentMethodName(nameof(SageIdLogin)), $"Unexpected exception during Sage ID login: {LoggerHelper.ProcessExceptionForLog(e)}");
                throw;
            }
            finally
            {
                // Release sits in finally so that a failed or cancelled login never leaves later
                // callers waiting forever.
                _lock.Release();
            }
        }

        /// <summary>
        /// Check data mandatory for Sage Expenses authorization
        /// </summary>
        /// <param name="_clientSageIdInfoDTO"></param>
        /// <param name="_SageUserInfoDTO"></param>
        /// <param name="_suscriptionInfoDTO"></param>
        /// <param name="_licensingInfoDTO"></param>
        /// <param name="_companyInfoDTO"></param>
        /// <param name="_accountInfoDTO"></param>
        /// <param name="allowEditableFieldsToBeEmpty">Set it to true if you allow the company to have editable fields empty</param>
        /// <param name="allowEditableSageIDAccount">Set it to true if you allow to have the UserSageIdEmail emtpy</param>
        /// <exception cref="ArgumentException"></exception>
        public void CheckMandatoryDataForSageExpensesAuthorize(ClientSageIdInfoDTO _clientSageIdInfoDTO, SageUserInfoDTO _SageUserInfoDTO, SuscriptionInfoDTO _suscriptionInfoDTO, LicensingInfoDTO _licensingInfoDTO, CompanyInfoDTO _companyInfoDTO, AccountInfoDTO _accountInfoDTO, bool allowEditableFieldsToBeEmpty = false, bool allowEditableSageIDAccount = false)
        {
            // Checks run in this order: text personalization, account, company, SageID client,
            // user, licensing, then subscription. Empty strings are set to null as each object is
            // reached, so objects checked before a throw may already have been changed.
            LoggerHelper.WriteDebugLine($"{LoggerHelper.GetCurrentMethodName(nameof(CheckMandatoryDataForSageExpensesAuthorize))}", $"Starting");

            try
            {
                //Text Personalization
                if (_textPersonalization == null)
                {
                    // Checked against the instance field, not a parameter, because the SageID
                    // calls above read their window texts from it.
                    throw new ArgumentException($"Text Personalization is mandatory");
                }

                //AccountInfo
                if (_accountInfoDTO == null)
                {
                    throw new ArgumentException($"Account Info is mandatory");
                }

                //Empty Strings to Null on account info
                if (_accountInfoDTO.ExternalID == string.Empty) _accountInfoDTO.ExternalID = null;
                // Only exact empty strings become null; whitespace-only values are left as they
                // are. This differs from the IsNullOrWhiteSpace tests used for required fields.
                if (_accountInfoDTO.ExternalSource == string.Empty) _accountInfoDTO.ExternalSource = null;
                if (_accountInfoDTO.AccountId == string.Empty) _accountInfoDTO.AccountId = null;

                //CompanyInfo
                if (_companyInfoDTO == null)
                {
                    throw new ArgumentException($"Company Info is mandatory");
                }

                // allowEditableFieldsToBeEmpty relaxes only Name, Line1And2 and Email. Type,
                // RegisteredCountry and Country are required whatever the flag says.
                if (string.IsNullOrWhiteSpace(_companyInfoDTO.Name) && !allowEditableFieldsToBeEmpty)
                {
                    throw new ArgumentException($"Company Info Name is mandatory");
                }
                if (string.IsNullOrWhiteSpace(_companyInfoDTO.Type))
                {
                    throw new ArgumentException($"Company Info Type is mandatory");
                }
                if (string.IsNullOrWhiteSpace(_companyInfoDTO.Line1And2) && !allowEditableFieldsToBeEmpty)
                {
                    throw new ArgumentException($"Company Info Line1And2 is mandatory");
                }
                if (string.IsNullOrWhiteSpace(_companyInfoDTO.Email) && !allowEditableFieldsToBeEmpty)
                {
                    throw new ArgumentException($"Company Info Email is mandatory");
                }
                if (string.IsNullOrWhiteSpace(_companyInfoDTO.RegisteredCountry))
                {
                    throw new ArgumentException($"Company Info RegisteredCountry is mandatory");
                }
                if (string.IsNullOrWhiteSpace(_companyInfoDTO.Country))
                {
                    throw new ArgumentException($"Company Info Country is mandatory");
                }

                //Empty Strings to Null on company
                if (_companyInfoDTO.BusinessID == string.Empty) _companyInfoDTO.BusinessID = null;
                // Optional company fields are set to null only when exactly empty, and only after
                // the required-field checks above have passed.
                if (_companyInfoDTO.City == string.Empty) _companyInfoDTO.City = null;
                if (_companyInfoDTO.Country == string.Empty) _companyInfoDTO.Country = null;
                if (_companyInfoDTO.County == string.Empty) _companyInfoDTO.County = null;
                if (_companyInfoDTO.ExternalID == string.Empty) _companyInfoDTO.ExternalID = null;
                if (_companyInfoDTO.Mobile == string.Empty) _companyInfoDTO.Mobile = null;
                if (_companyInfoDTO.PostCode == string.Empty) _companyInfoDTO.PostCode = null;
                if (_companyInfoDTO.RegisteredLocation == string.Empty) _companyInfoDTO.RegisteredLocation = null;
                if (_companyInfoDTO.RegistrationNumber == string.Empty) _companyInfoDTO.RegistrationNumber = null;
                if (_companyInfoDTO.TaxNumber == string.Empty) _companyInfoDTO.TaxNumber = null;
                if (_companyInfoDTO.Telephone == string.Empty) _companyInfoDTO.Telephone = null;
                if (_companyInfoDTO.Website == string.Empty) _companyInfoDTO.Website = null;

                if (_companyInfoDTO != null && _companyInfoDTO.BusinessInstallations != null)
                {
                    // A null BusinessInstallations collection is accepted, but each installation
                    // that is present must have an InstallationID.
                    foreach (var _installationInDTO in _companyInfoDTO.BusinessInstallations)
                    {
                        if (string.IsNullOrWhiteSpace(_installationInDTO.InstallationID))
                        {
                            throw new ArgumentException($"Company Info Business Installations - InstallationID field is mandatory");
                        }
                    }
                }

                //ClientSageInfo
                if (_clientSageIdInfoDTO == null)
                {
                    throw new ArgumentException($"Client Sage Id Info is mandatory");
                }

                // The email may be blank only when allowEditableSageIDAccount is true; the client
                // ID is always required.
                if (string.IsNullOrWhiteSpace(_clientSageIdInfoDTO.UserSageIdEmail) && !allowEditableSageIDAccount)
                {
                    throw new ArgumentException($"Client Sage Id Info UserSageIdEmail is mandatory");
                }
                if (string.IsNullOrWhiteSpace(_clientSageIdInfoDTO.UserSageIdAppClientID))
                {
                    throw new ArgumentException($"Client Sage Id Info Client ID is mandatory");
                }
                // A null UseBusinessToken counts as false. When it is true, BusinessIDForToken
                // must be present and not Guid.Empty.
                if (_clientSageIdInfoDTO.UseBusinessToken.GetValueOrDefault())
                {
                    if (!_clientSageIdInfoDTO.BusinessIDForToken.HasValue || _clientSageIdInfoDTO.BusinessIDForToken == Guid.Empty)
                    {
                        throw new ArgumentException($"Client Sage Id Info BusinessIDForToken is mandatory when UseBusinessToken is true");
                    }
                }
                // The business-token path also needs a locale. Without a business token, a blank
                // UserSageIdLocale passes.
                if (_clientSageIdInfoDTO.UseBusinessToken.GetValueOrDefault() &&
                    string.IsNullOrWhiteSpace(_clientSageIdInfoDTO.UserSageIdLocale))
                {
                    throw new ArgumentException($"Client Sage Id Info UserSageIdLocale is mandatory when UseBusinessToken is true");
                }

                //SageUserInfo
                if (_SageUserInfoDTO == null)
                {
                    throw new ArgumentException($"Sage User Info is mandatory");
                }
                // Last name and locale are required, while first name, initials and external id
                // are optional and only set to null when empty.
                if (string.IsNullOrWhiteSpace(_SageUserInfoDTO.UserLastName))
                {
                    throw new ArgumentException($"Sage User Info UserLastName is mandatory");
                }
                if (string.IsNullOrWhiteSpace(_SageUserInfoDTO.UserLocale))
                {
                    throw new ArgumentException($"Sage User Info UserLocale is mandatory");
                }

                //Empty strings to Null on User
                if (_SageUserInfoDTO.UserExternalId == string.Empty) _SageUserInfoDTO.UserExternalId = null;
                if (_SageUserInfoDTO.UserFirstName == string.Empty) _SageUserInfoDTO.UserFirstName = null;
                if (_SageUserInfoDTO.UserInitials == string.Empty) _SageUserInfoDTO.UserInitials = null;

                //LicensingInfo
                if (_licensingInfoDTO == null)
                {
                    throw new ArgumentException($"Licensing Info is mandatory");
                }

                if (string.IsNullOrWhiteSpace(_licensingInfoDTO.Application))
                {
                    throw new ArgumentException($"Licensing Info Application is mandatory");
                }
                if (string.IsNullOrWhiteSpace(_licensingInfoDTO.AppVersion))
                {
                    throw new ArgumentException($"Licensing Info AppVersion is mandatory");
                }
                // The payload may be blank only when LicenceProvider equals this exact literal.
                // With a blank provider and a blank payload, this check throws before the provider
                // check below.
                if (string.IsNullOrWhiteSpace(_licensingInfoDTO.LicenceDataPayload) && _licensingInfoDTO.LicenceProvider != "integrate.my.provider")
                {
                    throw new ArgumentException($"Licensing Info LicenceDataPayload is mandatory");
                }
                if (
                    string.IsNullOrWhiteSpace(_licensingInfoDTO.LicenceProvider))
                {
                    throw new ArgumentException($"Licensing Info LicenceProvider is mandatory");
                }
                if (_licensingInfoDTO.Licenses == null ||
                    _licensingInfoDTO.Licenses.Count < 1)
                {
                    throw new ArgumentException($"Licensing Info Licenses is mandatory");
                }
                // Exactly one license must have IsMainProduct equal to true. For example, flags
                // [true, false] pass, while [true, true] and [false, false] both throw.
                if (_licensingInfoDTO.Licenses.Where(L => L.IsMainProduct == true).Count() != 1)
                {
                    throw new ArgumentException($"Licensing Info Licenses need one and only one Main Product license");
                }
                // Every license needs Product and ProductLicenseType. ProductExpires is read but
                // not validated.
                foreach (var _licenseInDTO in _licensingInfoDTO.Licenses)
                {
                    if (string.IsNullOrWhiteSpace(_licenseInDTO.Product))
                    {
                        throw new ArgumentException($"Licensing Info Product in Licenses list is mandatory");
                    }
                    _ = _licenseInDTO.ProductExpires;
                    if (string.IsNullOrWhiteSpace(_licenseInDTO.ProductLicenseType))
                    {
                        throw new ArgumentException($"Licensing Info ProductLicenseType in Licenses list is mandatory");
                    }
                }

                // Coming after the single-main-product rule, this means at least one non-main
                // license must also be present. For example, a list with only the main product
                // reaches here and throws.
                if (_licensingInfoDTO.Licenses == null ||
                    _licensingInfoDTO.Licenses.Count < 2)
                {
                    throw new ArgumentException($"Licensing Info Licenses require minimum two licenses for Sage Expenses (Product+Expenses)");
                }

                //Suscription Info
                if (_suscriptionInfoDTO == null)
                {
                    throw new ArgumentException($"Suscription Info is mandatory");
                }

                // All four subscription identifiers are required; only Origin is optional and set
                // to null when empty.
                if (string.IsNullOrWhiteSpace(_suscriptionInfoDTO.ManagingAccountId))
                {
                    throw new ArgumentException($"Suscription Info ManagingAccountId is mandatory");
                }
                if (string.IsNullOrWhiteSpace(_suscriptionInfoDTO.BackofficeId))
                {
                    throw new ArgumentException($"Suscription Info BackofficeId is mandatory");
                }
                if (string.IsNullOrWhiteSpace(_suscriptionInfoDTO.BackofficeSource))
                {
                    throw new ArgumentException($"Suscription Info BackofficeSource is mandatory");
                }
                if (string.IsNullOrWhiteSpace(_suscriptionInfoDTO.SuscriptionId))
                {
                    throw new ArgumentException($"Suscription Info SuscriptionId is mandatory");
                }

                //Empty Strings to Null on SuscriptionInfo
                if (_suscriptionInfoDTO.Origin == string.Empty) _suscriptionInfoDTO.Origin = null;

                // Logged only when every check has passed and the empty-string normalization is
                // complete.
                LoggerHelper.WriteDebugLine($"{LoggerHelper.GetCurrentMethodName(nameof(CheckMandatoryDataForSageExpensesAuthorize))}", $"Done checking");
            }
            catch (Exception t)
            {
                // Logs and rethrows with the original stack, so callers receive the exact
                // ArgumentException message naming the missing field.
                LoggerHelper.WriteDebugLine($"{LoggerHelper.GetCurrentMethodName(nameof(CheckMandatoryDataForSageExpensesAuthorize))}", $"Unexpected exception during mandatory data check: {LoggerHelper.ProcessExceptionForLog(t)}");
                throw;
            }
        }
    }
}

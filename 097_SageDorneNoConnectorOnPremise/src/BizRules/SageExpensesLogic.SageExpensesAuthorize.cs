/*
 * Connects a company to Sage Expenses in stages. It first runs the connected-bridge authorisation
 * through a new SageSXSLogic built from this instance's fields. It then polls Findity's
 * organisation list, retrying with backoff, until an organisation's externalSourceId equals the
 * tenant ID of the Sage Expenses product instance. Once that organisation is found, it optionally
 * applies a default chart of accounts, dimensions and dimension values in that order. It finishes
 * by fetching the chart of accounts and returning it with the Findity company ID and the bridge
 * result. Any failure is logged and rethrown to the caller.
 */
using Newtonsoft.Json;
using Newtonsoft.Json.Linq;
using Sage.CloudID.OAuthClient;
using CallaBex.S50.WizardBase;
using Sage.DorneNo.Connector.OnPremise.BizRules.DTO;
using Sage.DorneNo.Connector.OnPremise.BizRules.Helpers;
using Sage.DorneNo.Connector.OnPremise.BizRules.Models;
using Sage.DorneNo.Connector.OnPremise.TextPersonalization;
using System;
using System.Collections.Generic;
using System.Diagnostics.CodeAnalysis;
using System.Linq;
using System.Threading.Tasks;
using static Sage.DorneNo.Connector.OnPremise.BizRules.SageSXSLogic;

namespace Sage.DorneNo.Connector.OnPremise.BizRules
{
    public partial class SageExpensesLogic : IDisposable
    {
        /// <summary>
        /// The underscore-prefixed defaults are optional: passing null for any of them skips the
        /// matching setup step after the company is found. The feedback callback, when given,
        /// receives personalised progress text before each of those steps.
        /// </summary>
        public async Task<SageExpensesLogic.SageExpensesSXSOnboardingResultInfo> SageExpensesAuthorize(
            ClientSageIdInfoDTO clientSageIdInfoDTO,
            SageUserInfoDTO sageUserInfoDTO,
            SuscriptionInfoDTO suscriptionInfoDTO,
            LicensingInfoDTO licensingInfoDTO,
            CompanyInfoDTO companyInfoDTO,
            AccountInfoDTO accountInfoDTO,
            UserManagementInfoDTO userManagementInfoDTO,
            FindityChartOfAccounts _defaultChartOfAccounts = null,
            List<FindityDimension> _defaultDimensions = null,
            Dictionary<string, FindityDimensionValues> _defaultDimensionValues = null,
            Action<string> feedbackCallback = null,
            bool allowClientSageIDAuthenticationAtStart = false,
            bool forceSageIDAuthorisationAtEnd = true,
            bool showSageIDTokenExpirationWarning = false)
        {
            LoggerHelper.WriteDebugLine(LoggerHelper.GetCurrentMethodName(nameof(SageExpensesAuthorize)), "Starting");

            // This check runs before the try block, so a missing user ID reaches the caller
            // without passing through the logging catch at the end.
            if (string.IsNullOrEmpty(_userID))
            {
                throw new ArgumentException("User ID parameter on Biz Rule creation is mandatory to perform SageID/SXS related operations");
            }

            try
            {
                // A fresh bridge helper is built on every call from this instance's environment,
                // storage paths and WebView2 settings, so no bridge state carries over between
                // calls.
                SageSXSLogic sageSXSLogic = new SageSXSLogic(
                    _sageExpensesEnvironment,
                    _userID,
                    _textPersonalization,
                    _tokenStorageLocationPath,
                    _webView2EnvironmentLocationPath,
                    _ignoreStatusCheck,
                    _keepSessionOpenedWebView2);

                // No DorneNo or network token info is passed here. The returned product instances
                // and BusinessId feed the tenant lookups and the final log line.
                SageSXSLogic.SageConnectedBridgeOnboardingResultInfo resultInfo = await sageSXSLogic.SageConnectedBridgeAuthorization(
                    clientSageIdInfoDTO: clientSageIdInfoDTO,
                    dorneNoInfoDTO: null,
                    sageUserInfoDTO: sageUserInfoDTO,
                    suscriptionInfoDTO: suscriptionInfoDTO,
                    licensingInfoDTO: licensingInfoDTO,
                    companyInfoDTO: companyInfoDTO,
                    networkSageIDTokenInfoDTO: null,
                    accountInfoDTO: accountInfoDTO,
                    userManagementInfoDTO: userManagementInfoDTO,
                    feedbackCallback: feedbackCallback,
                    allowClientSageIDAuthenticationAtStart: allowClientSageIDAuthenticationAtStart,
                    showSageIDTokenExpirationWarning: showSageIDTokenExpirationWarning
                    );

                SageExpensesLogic.SageExpensesSXSOnboardingResultInfo findityResultInfo = new SageExpensesLogic.SageExpensesSXSOnboardingResultInfo
                {
                    sageConnectedBridgeOnboardingResultInfo = resultInfo
                };

                // A TimeoutException thrown from Delay is treated as the sign that retries are
                // used up; it ends the polling loop below.
                var backoff = new ExponentialBackoffHelper(
                    maxRetries: MAX_RETRY_ATTEMPTS,
                    delayMilliseconds: INITIAL_DELAY_MS,
                    maxDelayMilliseconds: MAX_DELAY_MS);

                bool creationCompleted = false;
                int attemptCount = 0;
                string sageExpensesProductName = string.Empty;

                // Get Sage Expenses product name
                if (licensingInfoDTO.Licenses != null && licensingInfoDTO.Licenses.Count > 0)
                {
                    // The Sage Expenses product is taken to be the first licence not flagged as
                    // the main product. If no such licence exists the name becomes null, and with
                    // no licences at all it stays empty.
                    sageExpensesProductName = licensingInfoDTO.Licenses.FirstOrDefault(L => !L.IsMainProduct)?.Product;
                }

                // First throws InvalidOperationException when no product instance matches the
                // chosen product name. That stops the method before any polling, through the outer
                // catch.
                LoggerHelper.WriteDebugLine(LoggerHelper.GetCurrentMethodName(nameof(SageExpensesAuthorize)), "Waiting for company to be provisioned in Findity servers after SXS onboard. TenantId: " + resultInfo.ProductInstances.First(L => L.Product == sageExpensesProductName).TenantIdProduct);

                // The loop ends only when a matching organisation is found or when the backoff
                // helper signals a timeout.
                while (!creationCompleted)
                {
                    attemptCount++;

                    string getListOrganizationsResult = null;

                    // Every failure inside one attempt is caught here, including network errors,
                    // so it counts as a miss and is retried rather than ending the onboarding.
                    try
                    {
                        LoggerHelper.WriteDebugLine(LoggerHelper.GetCurrentMethodName(nameof(SageExpensesAuthorize)), $"Attempt {attemptCount}: Querying Findity for company with TenantId {resultInfo.ProductInstances.First(L => L.Product == sageExpensesProductName).TenantIdProduct}");
                        getListOrganizationsResult = await GetListOrganizations(clientSageIdInfoDTO);

                        if (!string.IsNullOrEmpty(getListOrganizationsResult))
                        {
                            try
                            {
                                // The payload is read dynamically as an object expected to carry
                                // an organizations array whose entries have id and
                                // externalSourceId.
                                dynamic response = JsonConvert.DeserializeObject<dynamic>(getListOrganizationsResult);
                                if (response?.organizations != null)
                                {
                                    foreach (var organization in response.organizations)
                                    {
                                        // A missing externalSourceId becomes an empty string, so
                                        // that organisation is simply skipped as a non-match.
                                        string externalSourceId = organization?.externalSourceId?.ToString() ?? "";
                                        SageSXSLogic.SageConnectedBridgeProductInstancesOnboardingResultInfo productInstance = resultInfo.ProductInstances.First(L => L.Product == sageExpensesProductName);

                                        // The match is done as strings. For example, a tenant ID
                                        // that renders as "4821" matches only an organisation
                                        // whose externalSourceId text is exactly "4821".
                                        if (externalSourceId == productInstance.TenantIdProduct.ToString())
                                        {
                                            // If the matched organisation has no id, the company
                                            // ID stays null, yet the loop still stops and the
                                            // later Findity calls receive null.
                                            findityResultInfo.findityCompanyId = organization.id?.ToString();
                                            LoggerHelper.WriteDebugLine(LoggerHelper.GetCurrentMethodName(nameof(SageExpensesAuthorize)),
                                                $"Company located successfully. FindityId: {findityResultInfo.findityCompanyId}");
                                            creationCompleted = true;
                                            // The break leaves only the foreach; the while loop
                                            // stops because the flag is now true.
                                            break;
                                        }
                                    }

                                    if (!creationCompleted)
                                    {
                                        LoggerHelper.WriteDebugLine(LoggerHelper.GetCurrentMethodName(nameof(SageExpensesAuthorize)),
                                            $"Company not found in response containing {response.organizations.Count} organizations");
                                    }
                                }
                                else
                                {
                                    LoggerHelper.WriteDebugLine(LoggerHelper.GetCurrentMethodName(nameof(SageExpensesAuthorize)),
                                        "Response missing 'organizations' property");
                                }
                            }
                            catch (JsonException jsonEx)
                            {
                                LoggerHelper.WriteDebugLine(LoggerHelper.GetCurrentMethodName(nameof(SageExpensesAuthorize)),
                                    $"JSON deserialization failed: {LoggerHelper.ProcessExceptionForLog(jsonEx)}");
                            }
                        }
                        else
                        {
                            LoggerHelper.WriteDebugLine(LoggerHelper.GetCurrentMethodName(nameof(SageExpensesAuthorize)),
                                "Received empty response from GetListOrganizations");
                        }
                    }
                    catch (Exception ex)
                    {
                        LoggerHelper.WriteDebugLine(LoggerHelper.GetCurrentMethodName(nameof(SageExpensesAuthorize)),
                            $"Attempt {attemptCount} failed with exception: {LoggerHelper.ProcessExceptionForLog(ex)}");
                    }

                    // A wait happens only after a miss, so a match on the first attempt returns
                    // with no delay. The helper is set up with an initial delay, a cap and a retry
                    // limit.
                    if (!creationCompleted)
                    {
                        try
                        {
                            await backoff.Delay();
                        }
                        catch (TimeoutException)
                        {
                            string timeoutMessage = $"Timed out waiting for Findity company provisioning after {attemptCount} attempts. TenantId: {resultInfo.ProductInstances.First(L => L.Product == sageExpensesProductName).TenantIdProduct}";
                            LoggerHelper.WriteDebugLine(LoggerHelper.GetCurrentMethodName(nameof(SageExpensesAuthorize)), timeoutMessage);
                            // The message records how many attempts were made. The new exception
                            // is caught by the outer handler, logged a second time and rethrown.
                            throw new TimeoutException(timeoutMessage);
                        }
                    }
                }

                // These steps run in a fixed order, and dimensions are created before values are
                // set. That order is what lets the values step find the newly created dimensions
                // by their external IDs.
                if (_defaultChartOfAccounts != null)
                {
                    if (feedbackCallback != null) feedbackCallback(_textPersonalization.GetPersonalizedText(TextStringIDs.CONNECTION_STEP_FINDITY_1));

                    await UpdateChartOfAccounts(clientSageIdInfoDTO, findityResultInfo.findityCompanyId, _defaultChartOfAccounts);
                }

                if (_defaultDimensions != null)
                {
                    if (feedbackCallback != null) feedbackCallback(_textPersonalization.GetPersonalizedText(TextStringIDs.CONNECTION_STEP_FINDITY_2));
                    await CreateDimensions(clientSageIdInfoDTO, findityResultInfo.findityCompanyId, _defaultDimensions);
                }

                if (_defaultDimensionValues != null)
                {
                    if (feedbackCallback != null) feedbackCallback(_textPersonalization.GetPersonalizedText(TextStringIDs.CONNECTION_STEP_FINDITY_3));

                    // The dimension list is fetched after creation so that it includes any
                    // dimensions just added. It is iterated as a JSON array.
                    var dimensions = await GetListDimensions(clientSageIdInfoDTO, findityResultInfo.findityCompanyId);
                    dynamic dimensionsObject = JsonConvert.DeserializeObject<dynamic>(dimensions);

                    // Use keys from the dictionary
                    foreach (var dimensionKey in _defaultDimensionValues.Keys)
                    {
                        string dimensionId = string.Empty;
                        // Each dictionary key is matched against a dimension's externalSourceId.
                        // When nothing matches, dimensionId stays empty and the update is still
                        // sent with that empty ID.
                        foreach (dynamic dimension in dimensionsObject)
                        {
                            if (dimension.externalSourceId.ToString() == dimensionKey.ToString())
                            {
                                dimensionId = dimension.id;
                                break;
                            }
                        }

                        await UpdateDimensionValues(clientSageIdInfoDTO, findityResultInfo.findityCompanyId, dimensionId, _defaultDimensionValues[dimensionKey]);
                    }
                }


                // The chart of accounts is read back whether or not defaults were applied, and the
                // raw response string is returned for the caller to parse.
                string chartOfAccounts = await GetChartOfAccounts(clientSageIdInfoDTO, findityResultInfo.findityCompanyId);
                findityResultInfo.chartOfAccountsRawResponse = chartOfAccounts;

                LoggerHelper.WriteDebugLine(LoggerHelper.GetCurrentMethodName(nameof(SageExpensesAuthorize)), "Success. Returning DatasetID/TenantID Expenses: " + resultInfo.ProductInstances.First(L => L.Product == sageExpensesProductName).TenantIdProduct + " / BusinessId: " + resultInfo.BusinessId + " / InstanceId: " + resultInfo.ProductInstances.First(L => L.Product == sageExpensesProductName).InstanceIdProduct);


                return findityResultInfo;
            }
            catch (Exception ex)
            {
                // A bare throw keeps the original stack trace; this handler only adds a log entry.
                LoggerHelper.WriteDebugLine(LoggerHelper.GetCurrentMethodName(nameof(SageExpensesAuthorize)),
                    $"Unexpected exception during authorisation: {LoggerHelper.ProcessExceptionForLog(ex)}");
                throw;
            }
        }
    }
}

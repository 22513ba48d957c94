/*
 * Runs the full onboarding of a desktop company into ConnectedBridge in one awaited call, guarded
 * by the instance-wide semaphore `_lock`. It validates the DTOs, then reuses the caller's SageID
 * access token or, if allowed, runs an interactive login to get one. It builds a
 * `ProvisionAccountModel` from the DTOs and POSTs it to `/provision/account` on the shared
 * `_httpClient`, waiting and resending while the service answers 202 until it answers 201. The 201
 * body is stored in `_lastProvisionAccountResponseModel` and mapped into the returned result. The
 * lock is then released before the business addresses are fetched and any extra user invitations
 * are sent. Progress is reported through the optional feedback callback as steps 1 to 5.
 */
using IdentityModel.OidcClient;
using IdentityModel.OidcClient.Browser;
using JsonApiSerializer;
using Newtonsoft.Json;
using Newtonsoft.Json.Serialization;
using Sage.CloudID.OAuthClient;
using Sage.DorneNo.Connector.OnPremise.BizRules.DTO;
using Sage.DorneNo.Connector.OnPremise.BizRules.Helpers;
using Sage.DorneNo.Connector.OnPremise.BizRules.Models;
using Sage.DorneNo.Connector.OnPremise.TextPersonalization;
using WelreVo;
using System;
using System.Collections.Generic;
using System.Diagnostics.CodeAnalysis;
using System.Dynamic;
using System.Linq;
using System.Net.Http;
using System.Net.Http.Headers;
using System.Security;
using System.Security.Cryptography;
using System.Text;
using System.Threading.Tasks;

namespace Sage.DorneNo.Connector.OnPremise.BizRules
{
    /// <summary>
    /// Main class for managing the ConnectedBridge processes.
    /// </summary>
    public partial class SageSXSLogic: IDisposable
    {
        /// <summary>
        /// Main method that will perform the whole authorization at one go
        /// </summary>
        /// <param name="clientSageIdInfoDTO">Client SageID information.</param>
        /// <param name="dorneNoInfoDTO">DorneNo information.</param>
        /// <param name="sageUserInfoDTO">SageID associated user information.</param>
        /// <param name="suscriptionInfoDTO">Product subscription information.</param>
        /// <param name="licensingInfoDTO">Licensing information.</param>        
        /// <param name="companyInfoDTO">Company information.</param>
        /// <param name="networkSageIDTokenInfoDTO">NetworkSageID (Organisation session) token information. Not used in this process.</param>
        /// <param name="accountInfoDTO">Account information when processing an existing DorneNo account.</param>
        /// <param name="userManagementInfoDTO">User management information for additional users to invite after provisioning, if necessary.</param>
        /// <param name="feedbackCallback">Callback to use for providing feedback back to the main form.</param>
        /// <param name="allowClientSageIDAuthenticationAtStart">If true, perform an internal login to SageID if needed to obtain the initial access token.</param>
        /// <param name="showSageIDTokenExpirationWarning">If set to true, display a warning indicating that the session is about to expire, in case if the access token is expired and the clientSageIdInfoDTO object has been informed from outside (no internal login to be performed).</param>
        /// <returns>The onboarding result information if the authorization process was performed correctly. If it has any errors, it will throw an exception.</returns>
        public async Task<SageConnectedBridgeOnboardingResultInfo> SageConnectedBridgeAuthorization(ClientSageIdInfoDTO clientSageIdInfoDTO, DorneNoInfoDTO dorneNoInfoDTO, SageUserInfoDTO sageUserInfoDTO,
            SuscriptionInfoDTO suscriptionInfoDTO, LicensingInfoDTO licensingInfoDTO, CompanyInfoDTO companyInfoDTO, NetworkSageIDTokenInfoDTO networkSageIDTokenInfoDTO, AccountInfoDTO accountInfoDTO, UserManagementInfoDTO userManagementInfoDTO,
            Action<string> feedbackCallback, bool allowClientSageIDAuthenticationAtStart = false, bool showSageIDTokenExpirationWarning = false)
        {
            // Logs entry before the semaphore is awaited, so a call that is queued behind another
            // authorization still shows up in the log.
            LoggerHelper.WriteDebugLine(LoggerHelper.GetCurrentMethodName("SageConnectedBridgeAuthorization"), "Starting");

            // Tracks whether this call still owns `_lock`, so the `finally` block releases it only
            // once: either here on a failure, or never again after the early release further down.
            bool authorizationLockHeld = false;

            // Acquired before the `try`, so `finally` never releases a semaphore this call did not
            // obtain. Concurrent callers on the same instance wait here and run one at a time.
            // This keeps them from overwriting each other's default headers on the shared HTTP
            // client and the stored provisioning response.
            await _lock.WaitAsync();
            authorizationLockHeld = true;

            try
            {
                //Step 1: start processing
                if (feedbackCallback != null)
                {
                    // Each progress message is optional: a null callback simply skips feedback at
                    // every step.
                    feedbackCallback(_textPersonalization.GetPersonalizedText(TextStringIDs.CONNECTION_STEP_1));
                }

                // Validation is delegated before any token or network work, with both trailing
                // flags passed as false in this flow. Any exception it throws is logged by the
                // outer catch, and the lock is freed in `finally`.
                CheckMandatoryDataForSageConnectedBridgeAuthorize(clientSageIdInfoDTO, sageUserInfoDTO, suscriptionInfoDTO, licensingInfoDTO, companyInfoDTO, accountInfoDTO, false, false);

                // Assigned only on the internal-login path. When the caller already supplied a
                // token, the DTO's token is used directly and this local stays unassigned.
                SecureString accessToken;

                //Step 2: Check SageID Access Token validity
                if (clientSageIdInfoDTO.UserSageIdAccessToken == null)
                {
                    // Only a null token triggers this branch; a token that is present is used
                    // as-is, with no expiry check here. Without permission for an internal login,
                    // a missing token ends the call with an exception.
                    if (allowClientSageIDAuthenticationAtStart)
                    {
                        LoggerHelper.WriteDebugLine(LoggerHelper.GetCurrentMethodName("SageConnectedBridgeAuthorization"), "SageID Access Token empty. Performing allowed internal Auth");
                        //Fail-safe mode: Perform sageID authentication process if needed
                        //If "showSageIDTokenExpirationWarning" is true, show a custom warning before starting the process: invoke GetAccessTokenAsSecureString with custom warning. 
                        //The provider can control this situation by deciding when to perform the SageIDLogic authentication
                        if (showSageIDTokenExpirationWarning)
                        {
                            // Both login calls pass identical arguments except the warning text.
                            // The expired-session message is shown only when
                            // `showSageIDTokenExpirationWarning` is true; the other branch passes
                            // an empty message so the login runs without a prompt.
                            accessToken = await SageIdServiceHelper.GetAccessTokenAsSecureString(clientSageIdInfoDTO.UserSageIdAppClientID, GetSageIDClientScope(), GetSageIDClientAudience(),
                                                                                              SageIdServiceHelper.GetSageIDBaseURL(_sageConnectedBridgeEnvironment, clientSageIdInfoDTO),
                                                                                              _tokenStorage, _textPersonalization.GetPersonalizedText(TextStringIDs.SAGEID_WINDOW_TITLE),
                                                                                              false, clientSageIdInfoDTO.UserSageIdEmail, "", SageIdServiceHelper.GetContextHintForBusinessTokenIfRequested(clientSageIdInfoDTO), false,
                                                                                              _textPersonalization.GetPersonalizedText(TextStringIDs.SAGEID_EXPIRED_WARNING_MESSAGE), _webView2EnvironmentLocationPath, clientSageIdInfoDTO.UserSageIdLocale, _keepSessionOpenedWebView2);
                        }
                        else
                        {
                            //No warning, just go with the normal process. Useful when there is no user around to click the button.
                            accessToken = await SageIdServiceHelper.GetAccessTokenAsSecureString(clientSageIdInfoDTO.UserSageIdAppClientID, GetSageIDClientScope(), GetSageIDClientAudience(),
                                                                                              SageIdServiceHelper.GetSageIDBaseURL(_sageConnectedBridgeEnvironment, clientSageIdInfoDTO),
                                                                                              _tokenStorage, _textPersonalization.GetPersonalizedText(TextStringIDs.SAGEID_WINDOW_TITLE),
                                                                                              false, clientSageIdInfoDTO.UserSageIdEmail, "", SageIdServiceHelper.GetContextHintForBusinessTokenIfRequested(clientSageIdInfoDTO), false,
                                                                                              "", _webView2EnvironmentLocationPath, clientSageIdInfoDTO.UserSageIdLocale, _keepSessionOpenedWebView2);
                        }

                        // The new token is written back into the caller's DTO. The bearer header,
                        // the JWT decode for invitations, and the address and invitation calls all
                        // read it from there, and the caller can reuse it afterwards.
                        if (accessToken != null)
                        {
                            clientSageIdInfoDTO.UserSageIdAccessToken = accessToken;
                        }
                        else
                        {

                            // A null result from the login helper is treated as a failed login,
                            // and the call stops before any HTTP request is made.
                            throw new Exception("Error while performing the Sage ID login for obtaining a valid accessToken.");
                        }
                    }
                    else
                    {
                        // Logged here because the exception below carries only a generic message
                        // for the caller.
                        LoggerHelper.WriteDebugLine(LoggerHelper.GetCurrentMethodName("SageConnectedBridgeAuthorization"), "SageID Access Token empty. Exception thrown as internal Auth is not allowed");
                        throw new Exception("Please perform the Sage ID login first and provide a valid accessToken.");
                    }
                }

                // From this point the token in `clientSageIdInfoDTO` is guaranteed non-null,
                // either supplied by the caller or obtained just above.
                LoggerHelper.WriteDebugLine(LoggerHelper.GetCurrentMethodName("SageConnectedBridgeAuthorization"), "Creating HTTP client");
                if (feedbackCallback != null)
                {
                    // Step 2 feedback is sent only after a token is available, so a caller never
                    // sees step 2 when the login failed.
                    feedbackCallback(_textPersonalization.GetPersonalizedText(TextStringIDs.CONNECTION_STEP_2));
                }
                // The instance's shared `HttpClient` is used rather than a new one, so its default
                // headers persist between calls. They are therefore cleared and rebuilt here on
                // every authorization.
                var client = _httpClient;
                // Clearing first drops any `Authorization` or idempotency header left behind by an
                // earlier call, so only the headers set below are sent.
                client.DefaultRequestHeaders.Clear();
                // The `SecureString` token is converted to plain text only to build the Bearer
                // header.
                client.DefaultRequestHeaders.Authorization = new System.Net.Http.Headers.AuthenticationHeaderValue("Bearer", clientSageIdInfoDTO.UserSageIdAccessToken.FromSecureString());
                // A single new key is generated per authorization, before the retry loop. Every
                // resend after a 202 therefore carries the same idempotency key and is one logical
                // request, while a new call to this method gets a fresh key.
                client.DefaultRequestHeaders.Add("X-Idempotency-Key", Guid.NewGuid().ToString());

                //Create payload
                //Step 3: Build payload, trying to access to a ConnectedBridge API endpoint
                LoggerHelper.WriteDebugLine(LoggerHelper.GetCurrentMethodName("SageConnectedBridgeAuthorization"), "Creating Payload");
                // Both `ExternalSource` values are fixed to "Sage Desktop". A blank
                // `LicenceDataPayload` is replaced by the built-in default JSON. The combined
                // address is split at 305 characters: a 400-character value gives a 305-character
                // `Line1` and a 95-character `Line2`, while 305 or fewer leaves `Line2` empty.
                // `ProductInstance` uses the first licence flagged `IsMainProduct` for both `Name`
                // and `ProductCode`, and `First` throws if no licence carries that flag.
                var payload = new ProvisionAccountModel
                {
                    //Fill User entity (1)
                    User = new UserModel
                    {
                        Email = clientSageIdInfoDTO.UserSageIdEmail,
                        FirstName = sageUserInfoDTO.UserFirstName,
                        LastName = sageUserInfoDTO.UserLastName,
                        Locale = sageUserInfoDTO.UserLocale,
                        ExternalId = sageUserInfoDTO.UserExternalId,
                        Initials = sageUserInfoDTO.UserInitials,
                        ExternalSource = "Sage Desktop"
                    },

                    //Fil ProductSubscription entity (2)
                    ProductSubscription = new ProductSubscriptionModel
                    {
                        ManagingAccountId = suscriptionInfoDTO.ManagingAccountId,
                        SubscriptionId = suscriptionInfoDTO.SuscriptionId,
                        Origin = suscriptionInfoDTO.Origin,
                        BackOfficeId = suscriptionInfoDTO.BackofficeId,
                        BackOfficeSource = suscriptionInfoDTO.BackofficeSource
                    },

                    //Fill Licence entity (3)
                    Licence = new LicenceModel
                    {
                        Application = licensingInfoDTO.Application,
                        Version = licensingInfoDTO.AppVersion,
                        Provider = licensingInfoDTO.LicenceProvider,
                        LicenceData = string.IsNullOrWhiteSpace(licensingInfoDTO.LicenceDataPayload) ? "{\"serial\":\"ACTIVE\"}" : licensingInfoDTO.LicenceDataPayload  // We will use a harcoded one if it is left blank
                    },

                    //Fill Business entity (4)
                    Business = new BusinessModel
                    {
                        Name = companyInfoDTO.Name,
                        ExternalId = companyInfoDTO.ExternalID,
                        ExternalSource = "Sage Desktop",
                        RegisteredLocation = companyInfoDTO.RegisteredLocation,
                        RegisteredCountry = companyInfoDTO.RegisteredCountry,
                        Id = companyInfoDTO.BusinessID,
                        Mobile = companyInfoDTO.Mobile,
                        Telephone = companyInfoDTO.Telephone,
                        RegistrationNumber = companyInfoDTO.RegistrationNumber,
                        TaxNumber = companyInfoDTO.TaxNumber,
                        Website = companyInfoDTO.Website,
                        //Fill BusinessAddress entity (4 representing to 1)
                        BusinessAddress = new BusinessAddressModel
                        {
                            Type = companyInfoDTO.Type,
                            Line1 = companyInfoDTO.Line1And2.Length <= 305 ? companyInfoDTO.Line1And2 : companyInfoDTO.Line1And2.Substring(0, 305),
                            Line2 = companyInfoDTO.Line1And2.Length <= 305 ? "" : companyInfoDTO.Line1And2.Substring(305),
                            Country = companyInfoDTO.Country,
                            City = companyInfoDTO.City,
                            County = companyInfoDTO.County,
                            PostCode = companyInfoDTO.PostCode
                        }
                    },
                    //Product instance. We will use the first product license (marked as"main" one) for default product
                    ProductInstance = new ProductInstanceModel()
                    {
                        Name = licensingInfoDTO.Licenses.First(L => L.IsMainProduct).Product,
                        ProductCode = licensingInfoDTO.Licenses.First(L => L.IsMainProduct).Product
                    }
            };

                //Fill BusinessInstallations entity (non mandatory)
                if (companyInfoDTO != null && companyInfoDTO.BusinessInstallations != null && companyInfoDTO.BusinessInstallations.Count > 0)
                {
                    // Installations are sent only when the company has at least one. A null or
                    // empty list leaves the property unset on the payload.
                    payload.Business.BusinessInstallations = new List<BusinessInstallationModel>();
                    foreach(CompanyInstallationInfoDTO businessInstallation in companyInfoDTO.BusinessInstallations)
                    {
                        // Each installation DTO maps one-to-one onto a model, including its
                        // `Overwrite` flag.
                        payload.Business.BusinessInstallations.Add(new BusinessInstallationModel() { InstallationConfiguration = businessInstallation.InstallationConfiguration,
                                                                                                     InstallationId = businessInstallation.InstallationID, 
                                                                                                     InstallationType = businessInstallation.InstallationType,
                                                                                                     Overwrite = businessInstallation.Overwrite});
                    }
                }

                //And finally product licenses (a little bit weird format...)
                foreach (IndividualProductLicenseDTO productLicense in licensingInfoDTO.Licenses)
                {
                    // The licence list is created lazily on the first licence. Because the
                    // main-product lookup above already required a matching licence, at least one
                    // entry is added here.
                    if (payload.ProductLicences == null)
                    {
                        payload.ProductLicences = new List<ProductLicenceModel>();
                    }
                    // Every licence is sent, not only the main one. The expiry is formatted with
                    // the "u" pattern (yyyy-MM-dd HH:mm:ssZ) as a string.
                    payload.ProductLicences.Add(new ProductLicenceModel() { Product = productLicense.Product, ProductLicenseType = productLicense.ProductLicenseType, Expires = productLicense.ProductExpires.ToString("u") });
                }

                //Fill the ServiceFabric with the DorneNo IDs
                if (dorneNoInfoDTO != null && (!string.IsNullOrWhiteSpace(dorneNoInfoDTO.DorneNoCompanyId) || !string.IsNullOrWhiteSpace(dorneNoInfoDTO.DorneNoOrgId)
                                                    || !string.IsNullOrWhiteSpace(dorneNoInfoDTO.DorneNoCountry)))
                {
                    // The block is sent if any one of the three DorneNo values is non-blank.
                    // `CountryCode` is copied as-is even when blank, while company and
                    // organisation IDs are added only when present. For example, only a country
                    // set gives an `Auth` block with just `CountryCode`.
                    payload.ServiceFabric = new ServiceFabricModel()
                    {
                        Auth = new AuthModel()
                        {
                            CountryCode = dorneNoInfoDTO.DorneNoCountry
                        }
                    };
                    // A blank company ID leaves the model's `CompanyId` unset instead of sending
                    // whitespace.
                    if (!string.IsNullOrWhiteSpace(dorneNoInfoDTO.DorneNoCompanyId))
                    {
                        payload.ServiceFabric.Auth.CompanyId = dorneNoInfoDTO.DorneNoCompanyId;
                    }
                    // Same rule as the company ID: a blank organisation ID is not sent.
                    if (!string.IsNullOrWhiteSpace(dorneNoInfoDTO.DorneNoOrgId))
                    {
                        payload.ServiceFabric.Auth.OrganisationId = dorneNoInfoDTO.DorneNoOrgId;
                    }
                }
                else
                {
                    // Set explicitly to null when no DorneNo value is supplied.
                    payload.ServiceFabric = null;
                }

                //Fill everything for the account object. When it is not referenced, it is not sent at all
                if (!string.IsNullOrWhiteSpace(accountInfoDTO.AccountId) || !string.IsNullOrWhiteSpace(accountInfoDTO.ExternalID) || !string.IsNullOrWhiteSpace(accountInfoDTO.ExternalSource))
                {
                    // `accountInfoDTO` is dereferenced without a null check, so callers pass an
                    // instance even for a new account. The account block is added only if at least
                    // one of its three fields is non-blank.
                    payload.Account = new AccountModel()
                    {
                        Id = accountInfoDTO.AccountId,
                        ExternalId = accountInfoDTO.ExternalID,
                        ExternalSource = accountInfoDTO.ExternalSource
                    };
                }

                // This inner catch only logs the provisioning failure and rethrows it. The outer
                // catch then logs it again, and `finally` frees the lock.
                try
                {
                    LoggerHelper.WriteDebugLine(LoggerHelper.GetCurrentMethodName("SageConnectedBridgeAuthorization"), "Creating ExponentialBackoffHelper");
                    // Retry timing comes from the class constants; each 202 response awaits
                    // `backoff.Delay()` before the same payload is sent again.
                    ExponentialBackoffHelper backoff = new ExponentialBackoffHelper(MAX_RETRY_ATTEMPTS, INITIAL_DELAY_MS, MAX_DELAY_MS);
                    // The endpoint is derived from the environment-specific base URL on every
                    // call.
                    string endpoint = GetConnectedBridgeBaseURL() + "/provision/account";
                    // The payload is serialized once here for the log. The loop below serializes
                    // it again on each pass.
                    LoggerHelper.WriteDebugLine(LoggerHelper.GetCurrentMethodName("SageConnectedBridgeAuthorization"), "Provision sending loop. Endpoint: " + endpoint + " / Headers: " + LoggerHelper.ProcessRequestHeaders(client.DefaultRequestHeaders) +
                                                " / Payload: " + Environment.NewLine + JsonConvert.SerializeObject(payload));
                    if (feedbackCallback != null)
                    {
                        // Step 3 is reported once before the first POST, not on every retry.
                        feedbackCallback(_textPersonalization.GetPersonalizedText(TextStringIDs.CONNECTION_STEP_3));
                    }
                    // The loop has exactly three outcomes per response: 201 stores the result and
                    // breaks, 202 waits and resends, and any other status throws. Only a 201
                    // reaches the result-building code below.
                    while (true)
                    {
                        // A fresh `StringContent` is built on each pass, so every POST sends its
                        // own content object.
                        var content = new StringContent(JsonConvert.SerializeObject(payload), Encoding.UTF8, "application/json");
                        // The `using` disposes each response, including 202 responses whose body
                        // is not read.
                        using (HttpResponseMessage response = await client.PostAsync(endpoint, content))
                        {
                            if (response.StatusCode == System.Net.HttpStatusCode.Created)
                            {
                                // The body is read only on success; a 201 is the one status whose
                                // content is parsed into the response model.
                                string responseContent = await response.Content.ReadAsStringAsync();
                                LoggerHelper.WriteDebugLine(LoggerHelper.GetCurrentMethodName("SageConnectedBridgeAuthorization"), "Created tenant. Response: " + responseContent);
                                //Let's deserialize and save the latest ProvisionAccountResponseModel
                                _lastProvisionAccountResponseModel = JsonConvert.DeserializeObject<ProvisionAccountResponseModel>(responseContent);
                                // `_lastProvisionAccountResponseModel` now holds this call's
                                // response, and everything after the loop reads it from that
                                // field.
                                break; //Break out of the loop if created
                            }
                            else if (response.StatusCode == System.Net.HttpStatusCode.Accepted)
                            {
                                // A 202 means the service has not finished yet. The same payload,
                                // with the same idempotency key, is resent after the backoff
                                // delay.
                                await backoff.Delay();
                                continue;
                            }
                            else
                            {
                                // Recognised service error bodies are turned into their specific
                                // exceptions first. Only when that helper returns without throwing
                                // is the generic `HttpRequestException`, with the status code and
                                // response details, thrown.
                                await SxpErrorResponseHelper.ThrowIfKnownSxpError(response);
                                throw new HttpRequestException($"Unexpected status code of {response.StatusCode}. Message received: " + LoggerHelper.ProcessWebResponse(response));
                            }
                        }
                    }
                }
                catch (Exception ex2)
                {
                    //Something else happened, we are lost...
                    LoggerHelper.WriteDebugLine(LoggerHelper.GetCurrentMethodName("SageConnectedBridgeAuthorization"), "Unexpected exception during authorisation: " + LoggerHelper.ProcessExceptionForLog(ex2));
                    // A bare `throw` keeps the original exception type and stack trace for the
                    // caller.
                    throw;
                }

                //Fill return object
                string accountIdString = _lastProvisionAccountResponseModel?.AccountId;
                string businessIdString = _lastProvisionAccountResponseModel?.BusinessId;
                string organizationIDString = _lastProvisionAccountResponseModel?.ServiceFabric?.Auth?.OrganisationId;
                string companyIDString = _lastProvisionAccountResponseModel?.ServiceFabric?.Auth?.CompanyId;
                string userIDString = _lastProvisionAccountResponseModel?.UserId;
                string productSubscriptionIDString = _lastProvisionAccountResponseModel?.ProductSubscriptionId;

                // `Guid.Parse` throws on a null or malformed value, so a 201 response lacking
                // these four IDs fails the call through the outer catch after provisioning has
                // already happened.
                Guid businessId = Guid.Parse(businessIdString); //By the moment, this will remain a mandatory field as our Provision API won't allow empty value in this field.
                Guid accountID = Guid.Parse(accountIdString);  //By the moment, this will remain a mandatory field as our Provision API won't allow empty value in this field.
                Guid userID = Guid.Parse(userIDString); //Also mandatory because of the previous reason 
                Guid productSubscriptionID = Guid.Parse(productSubscriptionIDString); //Also mandatory because of the previous reason 
                // Organisation and company IDs are optional: a blank or missing value stays null
                // instead of being parsed.
                Guid? organizationID = null;
                if (!string.IsNullOrWhiteSpace(organizationIDString))
                {
                    organizationID = Guid.Parse(organizationIDString);
                }
                Guid? companyID = null;
                if (!string.IsNullOrWhiteSpace(companyIDString))
                {
                    companyID = Guid.Parse(companyIDString);
                }
                
                // The raw response is re-serialized from the deserialized model, not copied from
                // the response text. It therefore contains only what the model captured.
                string rawSXSResponse = JsonConvert.SerializeObject(_lastProvisionAccountResponseModel);

                //Send message: connection in progress
                if (feedbackCallback != null)
                {
                    // Step 4 is reported once the provisioning IDs have been parsed, before the
                    // result object is built.
                    feedbackCallback(_textPersonalization.GetPersonalizedText(TextStringIDs.CONNECTION_STEP_4));
                }

                //Return SageConnectedBridgeOnboardingResultInfo
                SageConnectedBridgeOnboardingResultInfo resultInfo = new SageConnectedBridgeOnboardingResultInfo()
                {
                    BusinessId = businessId,
                    AccountId = accountID,
                    OrganizationId = organizationID,
                    UserId = userID,
                    ProductSubscriptionId = productSubscriptionID,
                    CompanyId = companyID,
                    RawResponse = rawSXSResponse
                };
                // Each provisioned product instance is mapped with its product code and parsed
                // instance and tenant GUIDs. A malformed ID in any instance throws and fails the
                // whole call.
                resultInfo.ProductInstances = new List<SageConnectedBridgeProductInstancesOnboardingResultInfo>();
                foreach (ProductInstanceResponseModel productInstance in _lastProvisionAccountResponseModel?.ProductInstances)
                {
                    resultInfo.ProductInstances.Add(new SageConnectedBridgeProductInstancesOnboardingResultInfo() { Product = productInstance.ProductCode, InstanceIdProduct = Guid.Parse(productInstance.Id), TenantIdProduct = Guid.Parse(productInstance.TenantId) });
                }

                // Logs the result before the address and invitation data are added, so the later
                // fields are missing from this line.
                LoggerHelper.WriteDebugLine(LoggerHelper.GetCurrentMethodName("SageConnectedBridgeAuthorization"), "Success. Obtained values: " + JsonConvert.SerializeObject(resultInfo));
                // Everything after this point, the address lookup and the invitations, runs
                // without holding `_lock`.
                _lock.Release(); //One of the returns or the exception handler do it. Fail-safe mode for no double releasing
                // Clearing the flag stops `finally` from releasing the semaphore a second time on
                // a later exception or on return.
                authorizationLockHeld = false;

                //Retrieving the business address after provisioning
                List<SXSBusinessAddressResponse> sxsAddresses = await GetSXSBusinessAddressAfterProvisioning(businessId, clientSageIdInfoDTO);

                // The address list is stored only as serialized JSON on the result, next to the
                // raw provisioning response.
                resultInfo.AddressRawResponse = JsonConvert.SerializeObject(sxsAddresses);

                //Create extra user invitation if provided (this process shouldn't impact the provisioning result)
                if (userManagementInfoDTO != null && userManagementInfoDTO.userManagementUserInfo.Count > 0)
                {
                    //First of all we will need to know the issuedBy value
                    var accessTokenInfo = JwtHelper.DecodeJwt(clientSageIdInfoDTO.UserSageIdAccessToken.FromSecureString());
                    // The inviter is taken from the token's "sub" claim; if the claim is absent,
                    // `IssuedBy` is sent as null.
                    string issuedBy = accessTokenInfo.ContainsKey("sub") ? accessTokenInfo["sub"].ToString() : null;

                    //Get the right instance ID for the main product
                    IndividualProductLicenseDTO licensePpal = licensingInfoDTO.Licenses.First(L => L.IsMainProduct);
                    // Invitations target the provisioned instance whose product code equals the
                    // main licence's product. If no instance matches, `First` throws outside the
                    // per-user try, and the exception reaches the outer catch.
                    SageConnectedBridgeProductInstancesOnboardingResultInfo instancePpal = resultInfo.ProductInstances.First(I => I.Product == licensePpal.Product);
                    
                    //Now we can iterate all users for creating the invitations
                    foreach (UserManagementUserInfoDTO userToCreate in userManagementInfoDTO.userManagementUserInfo)
                    {
                        // Each user is handled independently, so one failed invitation does not
                        // stop the rest.
                        LoggerHelper.WriteDebugLine(LoggerHelper.GetCurrentMethodName("SageConnectedBridgeAuthorization"), "Creating invitation for user " + userToCreate.ProductUserName + " in the provisioned tenant for " + instancePpal.Product);
                        // Roles start empty and are filled per role name below. Every role points
                        // at the same main product instance and tenant.
                        SXSBusinessInvitation invitationToCreate = new SXSBusinessInvitation()
                        {
                            IssuedBy = issuedBy,
                            Email = userToCreate.ProductUserEmail,
                            Locale = userToCreate.ProductUserLocale,
                            AutoAccept = userToCreate.ProductUserAutoAccept,
                            Roles = new List<SXSBusinessInvitationRole>()
                        };
                        // At this point the base invitation holds only the user's contact data and
                        // auto-accept flag; roles are added next.
                        LoggerHelper.WriteDebugLine(LoggerHelper.GetCurrentMethodName("SageConnectedBridgeAuthorization"), "Base invitation for user " + userToCreate.ProductUserName + " created. Assigning user roles");
                        //Add roles. 
                        foreach (string roleName in userToCreate.ProductUserRoleNames)
                        {
                            // These debug lines repeat for each role with identical instance
                            // values.
                            LoggerHelper.WriteDebugLine(LoggerHelper.GetCurrentMethodName("SageConnectedBridgeAuthorization"), "Adding role " + roleName + " for the main product instance.");
                            LoggerHelper.WriteDebugLine(LoggerHelper.GetCurrentMethodName("SageConnectedBridgeAuthorization"), "Extra debug: main instance Product? " + instancePpal.Product);
                            LoggerHelper.WriteDebugLine(LoggerHelper.GetCurrentMethodName("SageConnectedBridgeAuthorization"), "Extra debug: main instance InstanceIdProduct? " + instancePpal.InstanceIdProduct.ToString());
                            LoggerHelper.WriteDebugLine(LoggerHelper.GetCurrentMethodName("SageConnectedBridgeAuthorization"), "Extra debug: main instance TenantIdProduct? " + instancePpal.TenantIdProduct.ToString());
                            // A user with no role names gets an invitation with an empty roles
                            // list.
                            invitationToCreate.Roles.Add(new SXSBusinessInvitationRole()
                            { ProductInstanceId = instancePpal.InstanceIdProduct, RoleName = roleName, TenantId = instancePpal.TenantIdProduct, ProductCode = instancePpal.Product });
                        }
                        // Roles are attached only once the inner loop has finished; the API call
                        // below sends the completed invitation.
                        LoggerHelper.WriteDebugLine(LoggerHelper.GetCurrentMethodName("SageConnectedBridgeAuthorization"), "Roles added to invitation. Calling the SXS API endpoint...");
                        //Create the invitation with this structure
                        try
                        {
                            // Each invitation is created against the newly provisioned business
                            // ID, using the same client SageID information as the address lookup.
                            Guid invitationResult = await CreateSXSBusinessInvitation(businessId, clientSageIdInfoDTO, invitationToCreate);
                            // The GUID returned by the API is logged before it is written back to
                            // the user DTO.
                            LoggerHelper.WriteDebugLine(LoggerHelper.GetCurrentMethodName("SageConnectedBridgeAuthorization"), "User invitation creation result: " + invitationResult);
                            // The invitation GUID is written back into the caller's user DTO.
                            // Users whose invitation failed keep their previous value, which lets
                            // the caller tell them apart.
                            userToCreate.ProductUserInvitationGuid = invitationResult.ToString();
                            if (feedbackCallback != null)
                            {
                                // Step 5 is reported once per successful invitation, so it can
                                // appear several times or not at all.
                                feedbackCallback(_textPersonalization.GetPersonalizedText(TextStringIDs.CONNECTION_STEP_5));
                            }
                        }
                        catch (Exception ex)
                        {
                            //Just log it
                            LoggerHelper.WriteDebugLine(LoggerHelper.GetCurrentMethodName("SageConnectedBridgeAuthorization"), "Error creating invitation for user " + userToCreate.ProductUserName + ": " + LoggerHelper.ProcessExceptionForLog(ex));
                        }
                    }
                }
                // Returning inside `try` still runs `finally`, but the flag is already false, so
                // the lock is not released twice.
                return resultInfo;
            }
            catch (Exception anotherEx2)
            {
                // Any failure in the whole flow is logged here, including login, validation,
                // provisioning, parsing and invitation setup.
                LoggerHelper.WriteDebugLine(LoggerHelper.GetCurrentMethodName("SageConnectedBridgeAuthorization"), "Unexpected exception during authorisation: " + LoggerHelper.ProcessExceptionForLog(anotherEx2));
                // Rethrows unchanged so callers see the original exception, including the specific
                // service errors.
                throw;
            }
            finally
            {
                //Release the semaphore if it is still held
                if (authorizationLockHeld)
                {
                    // Reached only when the method fails before the early release, which
                    // guarantees the semaphore is released exactly once per call.
                    _lock.Release();
                }
            }
        }
    }
}

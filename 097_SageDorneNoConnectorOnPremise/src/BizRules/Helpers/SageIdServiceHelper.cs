/*
 * Obtains Sage ID access tokens through an interactive OAuth sign-in shown in a Chromium browser
 * window, and supplies the context-hint strings and host names that callers pass into it.
 * GetAccessToken is a plain-string wrapper over GetAccessTokenAsSecureString, which validates its
 * arguments, builds the OAuth options, runs the authorisation and returns the raw access token.
 * The static cancellation source is shared by all calls: a call made while another login is
 * pending cancels that login and returns null instead of starting its own. The URL helpers map an
 * environment, and whether a business token is wanted, to the host for that case.
 */
using Sage.CloudID.OAuthClient;
using Sage.CloudID.OAuthClient.Exceptions;
using Sage.CloudID.OAuthClient.WinForms;
using Sage.DorneNo.Connector.OnPremise.BizRules.DTO;
using Sage.DorneNo.Connector.OnPremise.BizRules.Models;
using Sage.DorneNo.Connector.OnPremise.WebBrowser;
using System;
using System.Collections.Generic;
using System.Diagnostics.CodeAnalysis;
using System.Security;
using System.Threading;
using System.Threading.Tasks;

namespace Sage.DorneNo.Connector.OnPremise.BizRules.Helpers
{
    [ExcludeFromCodeCoverage]
    internal static class SageIdServiceHelper
    {
        /// <summary>
        /// Non-null only while a login started by GetAccessTokenAsSecureString is pending; it is
        /// how a later call finds and cancels that login.
        /// </summary>
        private static CancellationTokenSource _cancellationTokenSource; //shared but will mostly have one instance

        /// <summary>
        /// The Guids are turned into their default string form, and the model's ToString output is
        /// passed on unchanged as the context hint.
        /// </summary>
        internal static string BuildContextHintConnect(Guid businessId, Guid tenantId, List<string> roleIds, string ownerEmailHint)
        {
            var contextHint = new ContextHintConnectModel()
            {
                BusinessId = businessId.ToString(),
                TenantId = tenantId.ToString(),
                RoleIds = roleIds,
                OwnerEmailHint = ownerEmailHint
            };
            return contextHint.ToString();
        }

        internal static string BuildContextHintSXS(Guid businessId)
        {
            var contextHint = new ContextHintSXSModel()
            {
                BusinessId = businessId.ToString()
            };
            return contextHint.ToString();
        }

        /// <summary>
        /// Returns an empty string unless a business token is requested for a real business id, so
        /// the login options then carry no context hint.
        /// </summary>
        internal static string GetContextHintForBusinessTokenIfRequested(ClientSageIdInfoDTO clientSageIdInfoDTO)
        {
            // The nullable flag must be exactly true, and the id must be neither null nor
            // Guid.Empty, before it can be cast and used.
            if ((clientSageIdInfoDTO != null) && (clientSageIdInfoDTO.UseBusinessToken == true) && (clientSageIdInfoDTO.BusinessIDForToken != null) && (clientSageIdInfoDTO.BusinessIDForToken != Guid.Empty))
                return BuildContextHintSXS((Guid)clientSageIdInfoDTO.BusinessIDForToken);
            return "";
        }

        internal static async Task<string> GetAccessToken(string clientID, string scope, string audience, string domain, TokenStorageHelper _tokenStorage, string loginWindowTitle,
            bool forceUserLogin = false, string defaultEmail = "", string deviceName = "", string contextHint = "", bool RequestAuthorisationIdentity = false,
            string sageIdCredentialsExpiredWarningMessage = "", string fileFolderForWebViewTempFiles = "", string textLocale = "", bool keepSessionOpened = true)
        {
            LoggerHelper.WriteDebugLine(LoggerHelper.GetCurrentMethodName("GetAccessToken"), "Starting");
            // All arguments are forwarded as given, and the secure result is converted back to a
            // plain string with FromSecureString.
            return (await GetAccessTokenAsSecureString(clientID, scope, audience, domain, _tokenStorage, loginWindowTitle,
                forceUserLogin, defaultEmail, deviceName, contextHint, RequestAuthorisationIdentity, sageIdCredentialsExpiredWarningMessage, fileFolderForWebViewTempFiles, textLocale, keepSessionOpened)).FromSecureString();
        }

        internal static async Task<SecureString> GetAccessTokenAsSecureString(string clientID, string scope, string audience, string domain, TokenStorageHelper _tokenStorage, string loginWindowTitle,
           bool forceUserLogin = false, string defaultEmail = "", string deviceName = "", string contextHint = "", bool RequestAuthorisationIdentity = false,
           string sageIdCredentialsExpiredWarningMessage = "", string fileFolderForWebViewTempFiles = "", string textLocale = "", bool keepSessionOpened = true)
        {
            LoggerHelper.WriteDebugLine(LoggerHelper.GetCurrentMethodName("GetAccessTokenAsSecureString"), "Starting");

            // These checks run before the shared cancellation source is touched, so a bad call
            // cannot cancel a login that is in progress.
            if (string.IsNullOrWhiteSpace(clientID))
                throw new Exception("Client ID is required");

            if (string.IsNullOrWhiteSpace(scope))
                throw new Exception("Scope is required");

            if (string.IsNullOrWhiteSpace(audience))
                throw new Exception("Audience is required");

            // A second call while a login is pending acts as a cancel request: the pending
            // AuthoriseAsync sees its token cancelled, and this call returns null without showing
            // a window.
            if (_cancellationTokenSource != null)
            {
                _cancellationTokenSource.Cancel();
                _cancellationTokenSource.Dispose();
                _cancellationTokenSource = null;
                LoggerHelper.WriteDebugLine(LoggerHelper.GetCurrentMethodName("GetAccessTokenAsSecureString"), "Returning from cancellation token");
                return null;
            }

            CancellationTokenSource ownSource = null;
            try
            {
                var options = new OAuthOptions
                {
                    ForceUserInteraction = forceUserLogin,
                    SupressUserInteraction = false
                };

                // The email is wrapped in a JSON object with FlowHint "login", and that JSON is
                // UTF-8 encoded and then Base64 encoded before being used as the login hint.
                if (!string.IsNullOrWhiteSpace(defaultEmail))
                {
                    Login_hint loginHint = new Login_hint
                    {
                        FlowHint = "login",
                        UserReference = defaultEmail
                    };
                    string jsonHint = Newtonsoft.Json.JsonConvert.SerializeObject(loginHint);
                    string base64String = Convert.ToBase64String(System.Text.Encoding.UTF8.GetBytes(jsonHint));
                    options.LoginHint = base64String;
                }

                // Each optional value is set only when it is non-blank, so an empty string leaves
                // the library's default in place.
                if (!string.IsNullOrWhiteSpace(deviceName))
                {
                    options.DeviceName = deviceName;
                }
                if (!string.IsNullOrWhiteSpace(contextHint))
                {
                    options.ContextHint = contextHint;
                }
                if (RequestAuthorisationIdentity)
                {
                    options.RequestAuthorisationIdentity = true;
                }
                if (!string.IsNullOrWhiteSpace(textLocale))
                {
                    options.UILocales = textLocale;
                }

                LoggerHelper.WriteDebugLine(LoggerHelper.GetCurrentMethodName("GetAccessTokenAsSecureString"), "Creating OAuth");
                var oauth = new OAuth(null, _tokenStorage.AccessTokenStorage, _tokenStorage.RefreshTokenStorage);

                LoggerHelper.WriteDebugLine(LoggerHelper.GetCurrentMethodName("GetAccessTokenAsSecureString"), "Creating Auth0ClientFactory");
                string expirationMessage = "";
                // A warning such as "Session for {0} expired", combined with a default email, has
                // the email put in place of {0}; without "{0}" or without an email the text is
                // used as is, and a blank warning leaves the message empty.
                if (!string.IsNullOrWhiteSpace(sageIdCredentialsExpiredWarningMessage) && sageIdCredentialsExpiredWarningMessage.Contains("{0}") && !string.IsNullOrWhiteSpace(defaultEmail))
                    expirationMessage = string.Format(sageIdCredentialsExpiredWarningMessage, defaultEmail);
                else
                    if (!string.IsNullOrWhiteSpace(sageIdCredentialsExpiredWarningMessage))
                        expirationMessage = sageIdCredentialsExpiredWarningMessage;
                var clientFactory = new Auth0WinFormsClientFactory(domain, clientID, scope, new SignInWebBrowserChromium(loginWindowTitle, 1024, 768, expirationMessage, fileFolderForWebViewTempFiles, keepSessionOpened));

                // The source is kept in a local as well as in the field, so the finally block can
                // tell whether the shared field still holds the source this call created.
                ownSource = _cancellationTokenSource = new CancellationTokenSource();

                // The log line is built in parts, so the email and the context hint appear only
                // when they were supplied.
                string message = "Before AuthoriseAsync for clientID: " + clientID;
                message += " and domain: " + domain;
                if (!string.IsNullOrWhiteSpace(defaultEmail))
                    message += " and default email provided: " + defaultEmail;
                if (!string.IsNullOrWhiteSpace(contextHint))
                    message += " and context hint: " + contextHint;
                LoggerHelper.WriteDebugLine(LoggerHelper.GetCurrentMethodName("GetAccessTokenAsSecureString"), message);

                // A null token returned without an exception gets one retry with the same options
                // and the same cancellation token.
                var token = await oauth.AuthoriseAsync(clientFactory, audience, options, _cancellationTokenSource.Token);
                if (token == null)
                {
                    LoggerHelper.WriteDebugLine(LoggerHelper.GetCurrentMethodName("GetAccessTokenAsSecureString"), "First call to AuthoriseAsync returned a null token without throwing any error. Trying for a second time.");

                    token = await oauth.AuthoriseAsync(clientFactory, audience, options, _cancellationTokenSource.Token);
                    if (token == null)
                    {
                        LoggerHelper.WriteDebugLine(LoggerHelper.GetCurrentMethodName("GetAccessTokenAsSecureString"), "Second call to AuthoriseAsync returned a null token again without throwing any error. Throwing a fail exception.");
                        // A second null is turned into an OAuthCloudIDWebException, which the
                        // matching catch below logs and rethrows.
                        throw new OAuthCloudIDWebException("OAuth authentication failed", "A SageID token could not be obtained calling the OAuth AuthoriseAsync service. No error message was returned.");
                    }
                }

                LoggerHelper.WriteDebugLine(LoggerHelper.GetCurrentMethodName("GetAccessTokenAsSecureString"), "Auth successfully obtained. Checking email integrity");
                // The ID token is checked against the expected email only when an email was
                // supplied and a raw ID token came back.
                if (!string.IsNullOrWhiteSpace(defaultEmail) && token.IDToken != null && !string.IsNullOrWhiteSpace(token.IDToken.RawToken))
                {
                    JwtHelper.VerifyJwtIdEmail(token.IDToken.RawToken, defaultEmail);
                }

                LoggerHelper.WriteDebugLine(LoggerHelper.GetCurrentMethodName("GetAccessTokenAsSecureString"), "Returning token");

                return token.AccessToken.RawToken;
            }
            catch (OAuthCancelledException e)
            {
                LoggerHelper.WriteDebugLine(LoggerHelper.GetCurrentMethodName("GetAccessTokenAsSecureString"), "OAuthCancelledException: " + LoggerHelper.ProcessExceptionForLog(e));
                throw;
            }
            catch (OAuthCloudIDWebException e)
            {
                LoggerHelper.WriteDebugLine(LoggerHelper.GetCurrentMethodName("GetAccessTokenAsSecureString"), "OAuthCloudIDWebException: " + LoggerHelper.ProcessExceptionForLog(e));
                throw;
            }
            catch (OAuthException e)
            {
                LoggerHelper.WriteDebugLine(LoggerHelper.GetCurrentMethodName("GetAccessTokenAsSecureString"), "OAuthException: " + LoggerHelper.ProcessExceptionForLog(e));
                throw;
            }
            catch (Exception e)
            {
                LoggerHelper.WriteDebugLine(LoggerHelper.GetCurrentMethodName("GetAccessTokenAsSecureString"), "Generic Exception: " + LoggerHelper.ProcessExceptionForLog(e));
                throw;
            }
            finally
            {
                // Cleanup runs only if this call created a source that is still the shared one; if
                // another call already cancelled it and cleared the field, this does nothing, so a
                // source is not disposed twice.
                if (ownSource != null && _cancellationTokenSource == ownSource)
                {
                    _cancellationTokenSource.Cancel();
                    _cancellationTokenSource.Dispose();
                    _cancellationTokenSource = null;
                }
            }
        }

        /// <summary>
        /// Only Production gives "id.sage.com"; every other environment value falls through to the
        /// shadow host.
        /// </summary>
        internal static string GetSageIDClientBaseURL(SageSXSLogic.SageSXSEnvironment environment)
        {
            switch (environment)
            {
                case SageSXSLogic.SageSXSEnvironment.Production:
                    return "id.sage.com";
            }
            return "id-shadow.sage.com"; //default to Shadow
        }

        /// <summary>
        /// Same mapping as the client host: Production gives "id.auth.sage.com", and any other
        /// value gives the shadow auth host.
        /// </summary>
        internal static string GetSageIDAuthBaseURL(SageSXSLogic.SageSXSEnvironment environment)
        {
            switch (environment)
            {
                case SageSXSLogic.SageSXSEnvironment.Production:
                    return "id.auth.sage.com";
            }
            return "id.auth-shadow.sage.com"; //default to Shadow
        }

        /// <summary>
        /// A null DTO, or a UseBusinessToken that is false or null, picks the client host; only an
        /// explicit true picks the auth host, so Production with a business token gives
        /// "id.auth.sage.com".
        /// </summary>
        internal static string GetSageIDBaseURL( SageSXSLogic.SageSXSEnvironment environment, ClientSageIdInfoDTO clientSageIdInfoDTO)
        {
            if ((clientSageIdInfoDTO == null) || (clientSageIdInfoDTO.UseBusinessToken != true))
                return GetSageIDClientBaseURL(environment);
            return GetSageIDAuthBaseURL(environment);
        }

    }
}

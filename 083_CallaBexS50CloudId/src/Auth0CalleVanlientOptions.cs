/*
 * Builds per-environment client settings for the login flow, and pairs an in-memory access-token
 * store with a persistent refresh-token store. The constructor takes the domain, client ID and
 * audience from the environment value, then sets the shared scope and an embedded browser window.
 * TokenStorageHelper passes a null location to the persistent store whenever the given path is
 * null or empty.
 */
using Auth0.OidcClient;
using System;
namespace CallaBex.S50.CloudId
{

    public sealed class Auth0CalleVanlientOptions : Auth0ClientOptions
    {

        public enum SageIDEnvironment
        {
            Pre_Prod =0,
            Production
        }

        private const string domain_pre = "login-test.example";
        private const string clientId_pre = "YOUR_PREPROD_CLIENT_ID";

        private const string domain_pro = "login.example";
        private const string clientId_pro = "YOUR_PRODUCTION_CLIENT_ID";

        public string Audience { get; set; }

        public Auth0CalleVanlientOptions(SageIDEnvironment _environment) 
        {
            // Any value outside the two declared members, such as an integer 5 cast to the enum,
            // reaches the default branch and throws, so an options object is never built with an
            // unset domain or client ID.
            switch (_environment)
            {
                case SageIDEnvironment.Pre_Prod:
                    Domain = domain_pre;
                    ClientId = clientId_pre;
                    Audience = "SBCDS/global";
                    break;
                case SageIDEnvironment.Production:
                    Domain = domain_pro;
                    ClientId = clientId_pro;
                    Audience = "SBCDS/Global";
                    break;
                default:
                    throw new NotSupportedException("SageId environment not supported."); 
            }

            Scope = "openid email profile offline_access user:full";
            Browser = new WebViewBrowserChromium("Autorizando...");
        }

    }

    internal class TokenStorageHelper
    {
        public Sage.CloudID.OAuthClient.Storage.InMemoryOAuthAccessTokenStorage AccessTokenStorage { get; }
        public Sage.CloudID.OAuthClient.Storage.PersistentOAuthRefreshTokenStorage RefreshTokenStorage { get; }
        public TokenStorageHelper(string storageLocation)
        {
            AccessTokenStorage = new Sage.CloudID.OAuthClient.Storage.InMemoryOAuthAccessTokenStorage();
            RefreshTokenStorage = new Sage.CloudID.OAuthClient.Storage.PersistentOAuthRefreshTokenStorage(
            string.IsNullOrEmpty(storageLocation) ? null : storageLocation
            );
        }
    }
}

/*
 * Runs one interactive authorization. The static login hint is serialized to JSON and
 * Base64-encoded, a token store is created for the user's path, inputs are checked, and an OAuth
 * client plus a WinForms browser factory are passed to AuthoriseAsync. Callers must set login_Hint
 * and _baseTokenStoragePath first, because GetAccessToken reads them as shared static state. Each
 * call replaces the stored token helper and the cancellation source.
 */
using Newtonsoft.Json;
using Sage.CloudID.OAuthClient;
using Sage.CloudID.OAuthClient.WinForms;
using System;
using System.IO;
using System.Text;
using System.Threading;
using System.Threading.Tasks;

namespace CallaBex.S50.CloudId
{
    public static class SageIdServiceHelper
    {
        private static TokenStorageHelper _tokenStorage = null;
        private static CancellationTokenSource _cancellationTokenSource;
        public static string _baseTokenStoragePath=string.Empty;
        public static Login_hint login_Hint
        {
            get; set;
        }

        public static async Task<AuthorisationResult> GetAccessToken(string clientID, string scope, string audience, string domain, bool forceInteraction, string emailUser)
        {
            // Login_hint
            string loginHintB64 = "";
            if (login_Hint != null)
            {
                string json = JsonConvert.SerializeObject(login_Hint);
                loginHintB64 = Convert.ToBase64String(Encoding.UTF8.GetBytes(json));
            }
            else
            {
                loginHintB64 = "";
            }
            
            // With no base path, the email alone becomes the storage location, so a null or empty
            // email gives the persistent store a null location. With a base path, a null email
            // yields the base path itself, because Path.Combine with an empty string returns the
            // first part.
            _tokenStorage = (string.IsNullOrWhiteSpace(_baseTokenStoragePath)) ? 
                new TokenStorageHelper(emailUser) : 
                new TokenStorageHelper(Path.Combine(_baseTokenStoragePath, emailUser ?? string.Empty));

            // These checks run after the token helper is replaced, so a call that throws here
            // still leaves the new helper in the static field.
            if (string.IsNullOrWhiteSpace(clientID))
            {
                throw new Exception("Client ID is required");
            }

            if (string.IsNullOrWhiteSpace(scope))
            {
                throw new Exception("Scope is required");
            }

            if (string.IsNullOrWhiteSpace(audience))
            {
                throw new Exception("Audience is required");
            }

            OAuthOptions options = new OAuthOptions()
            {
                ForceUserInteraction = forceInteraction,
                SupressUserInteraction = false,

                // Email predefined
                LoginHint = loginHintB64
            };

            OAuth oAuth = new OAuth(null, _tokenStorage.AccessTokenStorage, _tokenStorage.RefreshTokenStorage);

            Auth0WinFormsClientFactory factory = new Auth0WinFormsClientFactory(
                domain,
                clientID,
                scope,
                new WebViewBrowserChromium("Autorizando...", 1024, 768, _baseTokenStoragePath)
            );

            _cancellationTokenSource = new CancellationTokenSource();


            var result = await oAuth.AuthoriseAsync(factory, audience, options, _cancellationTokenSource.Token);

            return result;
        }
    }
}

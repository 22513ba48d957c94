// STAND-IN for the sign-in client (see CloudIdStandIn.cs): gets an access token for an audience
// from the access-token storage, else by redeeming the stored refresh token, else through the
// interactive login in the browser the client factory holds. Only the members 097 calls.
using System;
using System.Collections.Generic;
using System.Security.Claims;
using System.Text;
using System.Web.Script.Serialization;
using System.Runtime.InteropServices;
using System.Security;
using System.Threading;
using System.Threading.Tasks;
using IdentityModel.OidcClient.Browser;
using Sage.CloudID.OAuthClient.Exceptions;
using Sage.CloudID.OAuthClient.Storage;
using Sage.CloudID.OAuthClient.WinForms;

namespace Sage.CloudID.OAuthClient
{
    public class OAuthOptions
    {
        public bool ForceUserInteraction { get; set; }
        public bool SupressUserInteraction { get; set; }
        public string LoginHint { get; set; }
        public string DeviceName { get; set; }
        public string ContextHint { get; set; }
        public bool RequestAuthorisationIdentity { get; set; }
        public string UILocales { get; set; }
    }

    public class OAuthToken
    {
        public OAuthToken(string rawToken, DateTime expiresUtc)
        {
            RawToken = CloudIdStandIn.ToSecureString(rawToken);
            ExpiresUtc = expiresUtc;
        }

        public SecureString RawToken { get; }
        public DateTime ExpiresUtc { get; }
    }

    public class OAuthIdToken
    {
        public OAuthIdToken(string rawToken)
        {
            RawToken = rawToken;
        }

        public string RawToken { get; }

        /// <summary>
        /// The user the ID token names: its claims, with the "name" claim as the identity's name.
        /// </summary>
        public ClaimsPrincipal User
        {
            get
            {
                string[] parts = (RawToken ?? "").Split('.');
                var claims = new List<Claim>();
                if (parts.Length > 1)
                {
                    string payload = parts[1].Replace('-', '+').Replace('_', '/');
                    payload = payload.PadRight(payload.Length + (4 - payload.Length % 4) % 4, '=');
                    var values = new JavaScriptSerializer().Deserialize<Dictionary<string, object>>(Encoding.UTF8.GetString(Convert.FromBase64String(payload)));
                    foreach (var value in values)
                        claims.Add(new Claim(value.Key, Convert.ToString(value.Value, System.Globalization.CultureInfo.InvariantCulture)));
                }
                return new ClaimsPrincipal(new ClaimsIdentity(claims, "oidc", "name", "role"));
            }
        }
    }

    public class AuthorisationResult
    {
        public OAuthToken AccessToken { get; set; }
        public OAuthIdToken IDToken { get; set; }
        public string RefreshToken { get; set; }
    }

    public class OAuth
    {
        private readonly InMemoryOAuthAccessTokenStorage _accessTokenStorage;
        private readonly PersistentOAuthRefreshTokenStorage _refreshTokenStorage;

        public OAuth(object httpMessageHandler, InMemoryOAuthAccessTokenStorage accessTokenStorage, PersistentOAuthRefreshTokenStorage refreshTokenStorage)
        {
            _accessTokenStorage = accessTokenStorage;
            _refreshTokenStorage = refreshTokenStorage;
        }

        public async Task<AuthorisationResult> AuthoriseAsync(Auth0WinFormsClientFactory clientFactory, string audience, OAuthOptions options, CancellationToken cancellationToken)
        {
            options = options ?? new OAuthOptions();
            string key = clientFactory.ClientId + "|" + audience + "|" + options.ContextHint;
            AuthorisationResult tokens = null;
            if (!options.ForceUserInteraction)
            {
                tokens = _accessTokenStorage?.Get(key);
                if (tokens != null && tokens.AccessToken.ExpiresUtc > DateTime.UtcNow)
                    return tokens;
                tokens = CloudIdStandIn.Redeem(clientFactory.ClientId, audience, _refreshTokenStorage?.Get(clientFactory.ClientId), false);
            }
            if (tokens == null)
            {
                if (options.SupressUserInteraction)
                    throw new OAuthException("The sign-in needs the user, and user interaction is suppressed.");
                string redirect = "https://" + clientFactory.Domain + "/mobile";
                string start = "https://" + clientFactory.Domain + "/authorize?response_type=code&client_id=" + Uri.EscapeDataString(clientFactory.ClientId)
                    + "&audience=" + Uri.EscapeDataString(audience ?? "") + "&scope=" + Uri.EscapeDataString(clientFactory.Scope ?? "")
                    + "&redirect_uri=" + Uri.EscapeDataString(redirect)
                    + (string.IsNullOrEmpty(options.LoginHint) ? "" : "&login_hint=" + Uri.EscapeDataString(options.LoginHint))
                    + (string.IsNullOrEmpty(options.UILocales) ? "" : "&ui_locales=" + Uri.EscapeDataString(options.UILocales));
                BrowserResult result = await clientFactory.Browser.InvokeAsync(new BrowserOptions(start, redirect), cancellationToken);
                if (cancellationToken.IsCancellationRequested || result.ResultType == BrowserResultType.UserCancel)
                    throw new OAuthCancelledException("The sign-in was cancelled.");
                if (result.ResultType != BrowserResultType.Success)
                    throw new OAuthCloudIDWebException("OAuth authentication failed", result.Error ?? result.ResultType.ToString());
                tokens = CloudIdStandIn.Redeem(clientFactory.ClientId, audience, QueryValue(result.Response, "code"), true);
                if (tokens == null)
                    throw new OAuthCloudIDWebException("OAuth authentication failed", "The identity service did not accept the sign-in code.");
            }
            _accessTokenStorage?.Store(key, tokens);
            _refreshTokenStorage?.Store(clientFactory.ClientId, tokens.RefreshToken);
            return tokens;
        }

        private static string QueryValue(string url, string name)
        {
            int start = url == null ? -1 : url.IndexOfAny(new[] { '?', '#' });
            if (start < 0)
                return null;
            foreach (var pair in url.Substring(start + 1).Split('&'))
            {
                int eq = pair.IndexOf('=');
                if (eq > 0 && pair.Substring(0, eq) == name)
                    return Uri.UnescapeDataString(pair.Substring(eq + 1));
            }
            return null;
        }
    }

    public static class SecureStringExtensions
    {
        public static string FromSecureString(this SecureString secureString)
        {
            if (secureString == null)
                return null;
            IntPtr pointer = Marshal.SecureStringToGlobalAllocUnicode(secureString);
            try
            {
                return Marshal.PtrToStringUni(pointer);
            }
            finally
            {
                Marshal.ZeroFreeGlobalAllocUnicode(pointer);
            }
        }
    }
}

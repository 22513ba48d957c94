// STAND-IN for the identity service the sign-in client talks to, which can't be had here. It keeps
// the service in memory for this process: the sessions (refresh tokens) it issued and the sign-in
// codes its login page would hand back. SignedInBefore is the user's side: a sign-in made earlier
// on this machine, whose refresh token sits in the persistent storage.
using System;
using System.Collections.Generic;
using System.Security;
using System.Text;
using Sage.CloudID.OAuthClient.Storage;

namespace Sage.CloudID.OAuthClient
{
    public static class CloudIdStandIn
    {
        private class Session
        {
            public string ClientId;
            public string Email;
        }

        private static readonly object Gate = new object();
        private static readonly Dictionary<string, Session> RefreshTokens = new Dictionary<string, Session>();
        private static readonly Dictionary<string, Session> Codes = new Dictionary<string, Session>();

        /// <summary>
        /// Lifetime of the access tokens the service issues.
        /// </summary>
        public static TimeSpan AccessTokenLifetime = TimeSpan.FromHours(1);

        /// <summary>
        /// A sign-in of the user to the client made earlier: the service issues a session and its
        /// refresh token is kept in the persistent storage at storageLocation.
        /// </summary>
        public static void SignedInBefore(string storageLocation, string clientId, string email)
        {
            string refreshToken = NewSession(clientId, email, RefreshTokens);
            new PersistentOAuthRefreshTokenStorage(storageLocation, null, System.IO.IsolatedStorage.IsolatedStorageScope.None).Store(clientId, refreshToken);
        }

        /// <summary>
        /// The login page's answer for a user that signs in: a one-time code for the client.
        /// </summary>
        public static string IssueCode(string clientId, string email)
        {
            return NewSession(clientId, email, Codes);
        }

        private static string NewSession(string clientId, string email, Dictionary<string, Session> into)
        {
            string key = Guid.NewGuid().ToString("N");
            lock (Gate)
                into[key] = new Session { ClientId = clientId, Email = email };
            return key;
        }

        /// <summary>
        /// Redeems a refresh token (or, with code set, a one-time code) of the client; null when
        /// the service never issued it to that client.
        /// </summary>
        internal static AuthorisationResult Redeem(string clientId, string audience, string grant, bool code)
        {
            Session session;
            lock (Gate)
            {
                var from = code ? Codes : RefreshTokens;
                if (grant == null || !from.TryGetValue(grant, out session) || session.ClientId != clientId)
                    return null;
                if (code)
                    Codes.Remove(grant);
            }
            string refreshToken = code ? NewSession(clientId, session.Email, RefreshTokens) : grant;
            DateTime expires = DateTime.UtcNow.Add(AccessTokenLifetime);
            return new AuthorisationResult
            {
                AccessToken = new OAuthToken(Jwt(new Dictionary<string, object> { { "sub", session.Email }, { "aud", audience }, { "azp", clientId }, { "exp", ToUnix(expires) } }), expires),
                IDToken = new OAuthIdToken(Jwt(new Dictionary<string, object> { { "email", session.Email }, { "name", session.Email }, { "aud", clientId }, { "exp", ToUnix(expires) } })),
                RefreshToken = refreshToken
            };
        }

        private static long ToUnix(DateTime utc)
        {
            return (long)(utc - new DateTime(1970, 1, 1, 0, 0, 0, DateTimeKind.Utc)).TotalSeconds;
        }

        private static string Jwt(Dictionary<string, object> claims)
        {
            var payload = new StringBuilder("{");
            foreach (var claim in claims)
            {
                if (payload.Length > 1)
                    payload.Append(',');
                payload.Append('"').Append(claim.Key).Append("\":");
                payload.Append(claim.Value is string ? "\"" + ((string)claim.Value).Replace("\\", "\\\\").Replace("\"", "\\\"") + "\"" : Convert.ToString(claim.Value, System.Globalization.CultureInfo.InvariantCulture));
            }
            payload.Append('}');
            return Base64Url("{\"alg\":\"none\",\"typ\":\"JWT\"}") + "." + Base64Url(payload.ToString()) + ".";
        }

        private static string Base64Url(string text)
        {
            return Convert.ToBase64String(Encoding.UTF8.GetBytes(text)).TrimEnd('=').Replace('+', '-').Replace('/', '_');
        }

        internal static SecureString ToSecureString(string text)
        {
            var secure = new SecureString();
            foreach (char c in text)
                secure.AppendChar(c);
            secure.MakeReadOnly();
            return secure;
        }
    }
}

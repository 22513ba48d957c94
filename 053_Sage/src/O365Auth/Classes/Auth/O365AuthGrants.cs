namespace Sage.O365Auth.Classes.Auth
{
    /// <summary>
    /// Redeems a refresh token for a token of the given resource.
    /// (Missing from the first commit: written from its callers.)
    /// </summary>
    public class O365AuthGrantRefreshToken : IO365AuthGrant
    {
        public O365AuthGrantRefreshToken(string resource, string refreshToken)
        {
            Resource = resource;
            Grant = refreshToken;
        }

        public string Resource { get; private set; }
        public string Grant { get; private set; }
        public string grantTypeName { get { return "refresh_token"; } }
        public string grantName { get { return "refresh_token"; } }
    }

    /// <summary>
    /// Redeems the authorization code from the login form for a token of the discovery service
    /// (Config.UrlDiscoveryService). (Missing from the first commit: written from its callers.)
    /// </summary>
    public class O365AuthGrantAuthorizationCodeForDiscovery : IO365AuthGrant
    {
        public O365AuthGrantAuthorizationCodeForDiscovery(string code)
        {
            Grant = code;
        }

        public string Resource { get { return Config.UrlDiscoveryService; } }
        public string Grant { get; private set; }
        public string grantTypeName { get { return "authorization_code"; } }
        public string grantName { get { return "code"; } }
    }
}

// STAND-IN: the sign-in client's WinForms factory (see CloudIdStandIn.cs): holds the identity host,
// the client and the browser window the interactive login runs in.
using IdentityModel.OidcClient.Browser;

namespace Sage.CloudID.OAuthClient.WinForms
{
    public class Auth0WinFormsClientFactory
    {
        public Auth0WinFormsClientFactory(string domain, string clientId, string scope, IBrowser browser)
        {
            Domain = domain;
            ClientId = clientId;
            Scope = scope;
            Browser = browser;
        }

        internal string Domain { get; }
        internal string ClientId { get; }
        internal string Scope { get; }
        internal IBrowser Browser { get; }
    }
}

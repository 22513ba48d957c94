// STAND-IN for the sign-in provider's client options (a sign-in service library NuGet does not
// serve for net48 here): it only carries the values a client is set up with. Only the members
// 083_CallaBexS50CloudId sets and reads.
using IdentityModel.OidcClient.Browser;

namespace Auth0.OidcClient
{
    public class Auth0ClientOptions
    {
        public string Domain { get; set; }
        public string ClientId { get; set; }
        public string Scope { get; set; }
        public IBrowser Browser { get; set; }
    }
}

using System;
using System.Diagnostics.CodeAnalysis;
using System.Security;

namespace Sage.DorneNo.Connector.OnPremise.BizRules.DTO
{
    /// <summary>
    /// Carries the user's sign-in state. The token is internal, so only this assembly can read or
    /// set it.
    /// </summary>
    [ExcludeFromCodeCoverage]
    public class ClientSageIdInfoDTO
    {
        // E-mail address of the user the related tasks are assigned to
        public string UserSageIdEmail { get; set; }
        // Access token of the user that performs the related tasks
        internal SecureString UserSageIdAccessToken { get; set; }
        /// <summary>
        /// Logged-in means only that a token object is present; an expired or empty token still
        /// counts.
        /// </summary>
        internal bool UserSageIdIsLoggedIn => UserSageIdAccessToken != null;
        public string UserSageIdAppClientID { get; set; }
        public string UserSageIdLocale { get; set; } // Typical format is en-AU

        /// <summary>
        /// Null means not specified, which is a separate state from false.
        /// </summary>
        public bool? UseBusinessToken { get; set; }

        /// <summary>
        /// Expected to be set when UseBusinessToken is true; nothing here enforces that.
        /// </summary>
        public Guid? BusinessIDForToken { get; set; }
    }
}

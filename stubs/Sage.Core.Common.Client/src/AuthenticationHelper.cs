// STAND-IN for the sign-in helper of the common client library (Sage.Core.Common.Client.Security.OAuth),
// a sign-in service that can't be had on these machines: it keeps a token cache and the signed-in user,
// but no sign-in service answers, so asking for a token signs nobody in (no token, no user, empty cache).
using System;
using System.Security;
using System.Threading.Tasks;

namespace Sage.Core.Common.Client.Security.OAuth
{
	public class AuthenticationHelper
	{
		private SecureString _tokenCache = new SecureString();

		/// <summary>The Graph API, the sign-in authority, the application and its redirect to sign in for.</summary>
		public AuthenticationHelper(string graphApiUri, string authorityUri, string clientId, Uri redirectUri)
		{
		}

		/// <summary>The signed-in user; null when nobody is signed in.</summary>
		public UserInfo TokenUser { get; private set; }

		/// <summary>
		/// The access token of the signed-in user, asking the user to sign in when interactive.
		/// No sign-in service is reachable, so nobody signs in and the answer is null.
		/// </summary>
		public Task<SecureString> GetTokenForUser(bool interactive)
		{
			TokenUser = null;
			return Task.FromResult<SecureString>(null);
		}

		/// <summary>The serialized token cache.</summary>
		public SecureString GetTokenCache()
		{
			return _tokenCache.Copy();
		}

		public void ClearTokenCache()
		{
			_tokenCache = new SecureString();
			TokenUser = null;
		}
	}

	/// <summary>A signed-in user.</summary>
	public class UserInfo
	{
		public string DisplayableId { get; set; }
	}
}

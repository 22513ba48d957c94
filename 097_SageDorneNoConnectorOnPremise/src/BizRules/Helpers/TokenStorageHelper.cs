/*
 * Bundles an in-memory access-token store with a persistent refresh-token store, and remembers the
 * location it was built with, so one object can be passed to the token-fetching calls.
 */
using System.Diagnostics.CodeAnalysis;
using System.IO.IsolatedStorage;
using Sage.CloudID.OAuthClient.Storage;

namespace Sage.DorneNo.Connector.OnPremise.BizRules.Helpers
{
    [ExcludeFromCodeCoverage]
    internal class TokenStorageHelper
    {
        public InMemoryOAuthAccessTokenStorage AccessTokenStorage { get; }
        public PersistentOAuthRefreshTokenStorage RefreshTokenStorage { get; }
        public string StorageLocation { get; private set; }

        public TokenStorageHelper(string storageLocation)
        {
            AccessTokenStorage = new InMemoryOAuthAccessTokenStorage(null);
            AccessTokenStorage.Clear();

            StorageLocation = storageLocation;
            // An empty location is turned into null, so the refresh-token store sees empty and
            // missing locations the same way.
            RefreshTokenStorage = new PersistentOAuthRefreshTokenStorage(
                string.IsNullOrEmpty(storageLocation) ? null : storageLocation, null, IsolatedStorageScope.None);
        }
    }
}

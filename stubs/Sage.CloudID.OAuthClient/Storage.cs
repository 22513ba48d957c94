// STAND-IN: the sign-in client's token storages (see CloudIdStandIn.cs). Access tokens live in
// memory; refresh tokens are kept per client in a file at the storage location.
using System.Collections.Generic;
using System.IO;
using System.IO.IsolatedStorage;
using System.Linq;

namespace Sage.CloudID.OAuthClient.Storage
{
    public class InMemoryOAuthAccessTokenStorage
    {
        private readonly Dictionary<string, AuthorisationResult> _tokens = new Dictionary<string, AuthorisationResult>();

        public InMemoryOAuthAccessTokenStorage(object entropy)
        {
        }

        public InMemoryOAuthAccessTokenStorage() : this(null)
        {
        }

        public void Clear()
        {
            lock (_tokens)
                _tokens.Clear();
        }

        internal AuthorisationResult Get(string key)
        {
            lock (_tokens)
                return _tokens.TryGetValue(key, out var tokens) ? tokens : null;
        }

        internal void Store(string key, AuthorisationResult tokens)
        {
            lock (_tokens)
                _tokens[key] = tokens;
        }
    }

    public class PersistentOAuthRefreshTokenStorage
    {
        private readonly string _file;

        /// <summary>
        /// Tokens go to a file named after the location; with no location, to the user's
        /// application data folder.
        /// </summary>
        public PersistentOAuthRefreshTokenStorage(string location, object entropy, IsolatedStorageScope scope)
        {
            _file = location ?? Path.Combine(System.Environment.GetFolderPath(System.Environment.SpecialFolder.ApplicationData), "OAuthRefreshTokens");
        }

        public PersistentOAuthRefreshTokenStorage(string location) : this(location, null, IsolatedStorageScope.User)
        {
        }

        internal string Get(string clientId)
        {
            if (!File.Exists(_file))
                return null;
            return File.ReadAllLines(_file).Select(l => l.Split('\t')).Where(p => p.Length == 2 && p[0] == clientId).Select(p => p[1]).LastOrDefault();
        }

        internal void Store(string clientId, string refreshToken)
        {
            var lines = File.Exists(_file) ? File.ReadAllLines(_file).Where(l => !l.StartsWith(clientId + "\t")).ToList() : new List<string>();
            lines.Add(clientId + "\t" + refreshToken);
            string folder = Path.GetDirectoryName(Path.GetFullPath(_file));
            Directory.CreateDirectory(folder);
            File.WriteAllLines(_file, lines);
        }
    }
}

using System;
using System.Threading.Tasks;
using Sage.Data.Exchange.Model;
using Sage.Sdi.Client;
using IServiceProvider = Sage.Data.Exchange.Model.IServiceProvider;

namespace Sage.Data.Exchange.Sdi
{
    public interface ISdiKeyManager
    {
        /// <summary>Runs a call of the client with the current API key.</summary>
        Task<T> DoWithKey<T>(ISdiFileClient client, Func<Task<T>> action);
    }

    /// <summary>
    /// Holds the API key the dataset's SDI calls carry: the one kept for the dataset in the
    /// engine's object store (domain the dataset's identifier, key "Sage.Data.Exchange.Sdi#apiKey").
    /// </summary>
    internal class SdiKeyManager : ISdiKeyManager
    {
        internal const string ApiKeyStoreKey = "Sage.Data.Exchange.Sdi#apiKey";

        public SdiKeyManager(SdiServiceProvider services, SdiConnectivityAdapter adapter, DataContext context)
        {
            Services = services;
            Adapter = adapter;
            Context = context;
        }

        private SdiServiceProvider Services { get; }
        private SdiConnectivityAdapter Adapter { get; }
        private DataContext Context { get; }

        public string CurrentApiKey { get; private set; }

        public Task Initialise(IServiceProvider serviceProvider)
        {
            IObjectStore objectStore = serviceProvider?.GetService<IObjectStore>();
            string apiKey;
            if (objectStore != null && Context?.Dataset != null && objectStore.TryGetValue(Context.Dataset.Identifier, ApiKeyStoreKey, out apiKey))
            {
                CurrentApiKey = apiKey;
            }
            return Task.FromResult(false);
        }

        public async Task<T> DoWithKey<T>(ISdiFileClient client, Func<Task<T>> action)
        {
            client.ApiKey = CurrentApiKey;
            return await action();
        }
    }
}

/*
 * Resolves services for the SDI adapter. Overrides are checked first, then the SDI file client,
 * app client and key manager, which are created on first use, then the data context's provider,
 * and finally the adapter. Initialise prepares the key manager, and DisposeAsync releases the file
 * client.
 */
using System.Threading.Tasks;
using Sage.Data.Exchange.Model;
using Sage.Sdi.Client;

namespace Sage.Data.Exchange.Sdi
{
   internal class SdiServiceProvider : IServiceProvider, ISupportsAsyncInitialisation, IDisposableAsync
   {
      private ISdiFileClient _fileClient;
      private ISdiSageAppClient _sageAppClient;
      private SdiKeyManager _keyManager;

      public SdiServiceProvider(SdiConnectivityAdapter adapter, DataContext context, IServiceProvider overrides)
      {
         Adapter = adapter;
         Context = context;
         Overrides = overrides;
      }

      public SdiConnectivityAdapter Adapter { get; private set; }
      public DataContext Context { get; private set; }
      private IServiceProvider Overrides { get; set; }

      /// <summary>
      /// Reads the key manager's current API key only once, when the client is first created.
      /// </summary>
      public ISdiFileClient FileClient => _fileClient ?? (_fileClient = new SdiFileClient(KeyManager.CurrentApiKey, null));
      public ISdiSageAppClient SageAppClient => _sageAppClient ?? (_sageAppClient = new SdiSageAppClient(null, null));
      public SdiKeyManager KeyManager => _keyManager ?? (_keyManager = new SdiKeyManager(this, Adapter, Context));

      public TService GetService<TService>() where TService : class
      {
         // Overrides take precedence over everything else
         if (Overrides?.GetService<TService>() is TService overrideService)
         {
            return overrideService;
         }

         // This matches when the interface can be assigned to TService, so asking for the
         // interface itself or one of its base types returns the file client. Because of the order
         // of these checks, a type shared with the later interfaces resolves to the file client.
         if (typeof(TService).IsAssignableFrom(typeof(ISdiFileClient))) return FileClient as TService;
         if (typeof(TService).IsAssignableFrom(typeof(ISdiSageAppClient))) return SageAppClient as TService;
         if (typeof(TService).IsAssignableFrom(typeof(ISdiKeyManager))) return KeyManager as TService;

         // Reached only when no override or SDI service matches. The context's provider is asked
         // before the adapter.
         return Context?.ServiceProvider?.GetService<TService>() ??
                Adapter?.GetService<TService>();
      }

      public async Task Initialise(IServiceProvider serviceProvider)
      {
         await KeyManager.Initialise(serviceProvider);
      }

      public Task DisposeAsync()
      {
         if (_fileClient != null)
         {
            _fileClient.Dispose();
            // Cleared so that a later access to FileClient creates a new client.
            _fileClient = null;
         }

         return Task.FromResult(false);
      }
   }
}

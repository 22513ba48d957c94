using Sage.Data.Exchange;
using Sage.Data.Exchange.Model;
using System;
using System.Linq;
using System.Collections.Generic;
using System.Threading.Tasks;

namespace Sage.OverDrive.MultiAdapter
{
    /// <summary>
    /// Base class for wrapper connectivity adapters that wrap multiple other adapters.
    /// This class assumes that the contained adapters will all be loaded in and initialised in the constructor; no attempt is made to manage the state of the contained adapter from the outside.
    /// </summary>
    public abstract class MultiConnectivityAdapter : ConnectivityAdapter
    {
        /// <summary>
        /// Derived classes should implement this to provide the list of
        /// contained adapter identifiers. The base class will use this to load
        /// and intialise all the adapters. Then any other overrides will
        /// delegate execution on to all the underlying adapters.
        /// 
        /// This will always be executed first to get the adapters ready.
        /// </summary>
        /// <returns>Array of identifiers for contained adapters</returns>
        protected abstract string[] OnGetContainedAdapterIds();

        /// <summary>
        /// The names of adapters that have been loaded into this adapter.
        /// </summary>
        protected internal string[] ContainedAdapterIds { get; private set; }

        /// <summary>
        /// All of the adapters that have been loaded inside this adapter.
        /// </summary>
        protected internal IConnectivityAdapter[] ContainedAdapters { get; private set; }

        /// <summary>
        /// The first adapter; primarily used for things like the email
        /// notification context where only one piece of information is allowed.
        /// </summary>
        protected internal IConnectivityAdapter DefaultAdapter { get { return ContainedAdapters.First(); } }

        /// <summary>
        /// Gets the contained adapter identifiers and loads the initialised adapters for them.
        /// </summary>
        protected override async Task OnInitialiseAsync()
        {
            // The identifiers must be fetched before loading, since GetInitializedAdapters reads
            // ContainedAdapterIds to size and fill the array.
            ContainedAdapterIds = OnGetContainedAdapterIds();
            // Adapters come back in the same order as their identifiers, so index i in
            // ContainedAdapters matches index i in ContainedAdapterIds.
            ContainedAdapters = await GetInitializedAdapters();
        }

        /// <summary>
        /// Left empty because all loading happens in OnInitialiseAsync.
        /// </summary>
        protected override void OnInitialise()
        {
        }

        protected override void OnUninitialise()
        {
        }

        /// <summary>
        /// Each contained adapter is released in order; the async form is preferred when both are
        /// offered so the same adapter is not disposed twice.
        /// </summary>
        protected override async Task OnDisposeAsync()
        {
            await IterateAdapters(async adapter =>
            {
                if (adapter is IDisposableAsync asyncDispose)
                {
                    await asyncDispose.DisposeAsync();
                }
                else if (adapter is IDisposable dispose)
                {
                    dispose.Dispose();
                }
            });
        }

        protected override async Task<IDataSyncDownloadContext> OnCreateDownload(DataContext context)
        {
            var downloadContext = new MultiDownloadContext(this, context);
            await downloadContext.Initialise(this);
            return downloadContext;
        }

        protected override async Task<IDataSyncUploadContext> OnCreateUpload(DataContext context)
        {
            var uploadContext = new MultiUploadContext(this, context);
            await uploadContext.Initialise(this);
            return uploadContext;
        }

        protected override async Task<IFileOperationContext> OnCreateFileOperation(IDataset dataset, string basePath)
        {
            var fileOperationContext = new MultiFileOperationContext(this, new DataContext(this, this, dataset, null), basePath);
            await fileOperationContext.Initialise(this);
            return fileOperationContext;
        }

        protected override async Task<IConnectivityManagementContext> OnCreateConnectivityManagement(DataContext context)
        {
            var connectivityManagementContext = new MultiConnectivityManagementContext(this, context);
            await connectivityManagementContext.Initialise(this);
            return connectivityManagementContext;
        }

        /// <summary>
        /// Email notification allows only one context, so only the first adapter is asked; with no
        /// contained adapters First throws.
        /// </summary>
        protected override async Task<IEmailNotificationContext> OnCreateEmailNotificationContext(IDataset dataset)
        {
            return await DefaultAdapter.CreateEmailNotificationContext(dataset);
        }

        /// <summary>
        /// Reset is passed to every adapter one after another, each awaited before the next starts.
        /// </summary>
        protected override async Task OnReset(DataContext context, ResetType resetType)
        {
            await IterateAdapters(async adapter =>
            {
                await adapter.Reset(context, resetType);
            });
        }

        /// <summary>
        /// Runs the callback sequentially in array order; an exception from one adapter stops the
        /// rest from being visited.
        /// </summary>
        protected async Task IterateAdapters(Func<IConnectivityAdapter, Task> onItem)
        {
            for (var i = 0; i < ContainedAdapters.Length; i++)
            {
                await onItem(ContainedAdapters[i]);
            }
        }

        /// <summary>
        /// By default every adapter takes part in verb traffic. Overrides return indexes into
        /// ContainedAdapterIds; for three adapters the default yields 0, 1, 2.
        /// </summary>
        protected internal virtual IEnumerable<int> GetVerbEnabledAdapterIds()
        {
            return Enumerable.Range(0, ContainedAdapterIds.Length);
        }

        /// <summary>
        /// This adapter's own service wins; otherwise the first contained adapter, in array order,
        /// that returns a non-null service supplies it.
        /// </summary>
        protected override TService OnGetService<TService>()
        {
            var service = base.OnGetService<TService>();
            if (service != null)
            {
                return service;
            }
            foreach (var adapter in ContainedAdapters)
            {
                service = adapter.GetService<TService>();
                if (service != null)
                {
                    return service;
                }
            }
            return default(TService);
        }

        /// <summary>
        /// Loading is synchronous and wrapped in a completed task to fit the async initialisation
        /// path.
        /// </summary>
        private Task<IConnectivityAdapter[]> GetInitializedAdapters()
        {
            var engine = _serviceProvider.GetService<DataExchangeCoreEngine>();
            if (engine == null)
            {
                // Without the core engine no contained adapter can be loaded, so initialisation
                // fails outright.
                throw new Exception("Couldn't get core engine to load adapters");
            }
            var len = ContainedAdapterIds.Length;
            var adapters = new IConnectivityAdapter[len];
            for (int i = 0; i < len; i++)
            {
                var adapter = engine.GetInitializedConnectivityAdapter(ContainedAdapterIds[i]);
                adapters[i] = adapter;
            }
            return Task.FromResult(adapters);
        }
    }
}

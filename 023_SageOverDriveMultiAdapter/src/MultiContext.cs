/*
 * Holds one context for each adapter contained in a MultiConnectivityAdapter and gives derived
 * contexts helpers to run an operation across them. Initialise must run before the iterate or
 * dispose helpers, because it fills AdapterContexts, whose positions match ContainedAdapters.
 * IterateContexts visits every context, while IterateVerbContexts visits only the indices returned
 * by the adapter's GetVerbEnabledAdapterIds, which by default is every index.
 */
using Sage.Data.Exchange.Model;
using System;
using System.Linq;
using System.Threading.Tasks;
using IServiceProvider = Sage.Data.Exchange.Model.IServiceProvider;

namespace Sage.OverDrive.MultiAdapter
{
    public abstract class MultiContext<ContextType> : ISupportsAsyncInitialisation, IDisposableAsync
    {
        public MultiContext(MultiConnectivityAdapter adapter, Data.Exchange.DataContext context)
        {
            Adapter = adapter;
            Context = context;
        }

        public MultiConnectivityAdapter Adapter { get; set; }

        public Data.Exchange.DataContext Context { get; private set; }

        /// <summary>
        /// Read from the adapter each time, so it relies on the adapter's array having the same
        /// length as when Initialise ran.
        /// </summary>
        protected int Count { get { return Adapter.ContainedAdapters.Length; } }

        protected ContextType[] AdapterContexts { get; set; }

        protected abstract Task<ContextType> GetInitializedContext(IConnectivityAdapter connectivityAdapter, IServiceProvider serviceProvider);

        protected IServiceProvider Services { get; private set; }

        public async Task DisposeAsync()
        {
            for (int i = 0; i < Count; i++)
            {
                var context = AdapterContexts[i];
                if (context is IDisposableAsync asyncDispose)
                {
                    await asyncDispose.DisposeAsync();
                }
                else
                {
                    if (context is IDisposable dispose)
                    {
                        dispose.Dispose();
                    }
                }
            }
        }

        /// <summary>
        /// Builds contexts one at a time in adapter order and assigns AdapterContexts only after
        /// all succeed, so a failure leaves the previous array in place.
        /// </summary>
        public async Task Initialise(IServiceProvider serviceProvider)
        {
            var adapters = Adapter.ContainedAdapters;
            var contexts = new ContextType[Count];
            for (var i = 0; i < Count; i++)
            {
                var context = await GetInitializedContext(adapters[i], serviceProvider);
                contexts[i] = context;
            }
            AdapterContexts = contexts;
        }

        protected async Task IterateContexts(Func<ContextType, Task> onItem)
        {
            foreach (var context in AdapterContexts)
            {
                if (context != null)
                {
                    await onItem(context);
                }
            }
        }

        protected async Task IterateVerbContexts(Func<ContextType, Task> onItem)
        {
            // Indices map straight into AdapterContexts; for example, ids 0 and 2 with three
            // adapters call only the first and third contexts.
            var contexts = Adapter.GetVerbEnabledAdapterIds().Select(index => AdapterContexts[index]);
            foreach (var context in contexts)
            {
                if (context != null)
                {
                    await onItem(context);
                }
            }
        }
    }
}

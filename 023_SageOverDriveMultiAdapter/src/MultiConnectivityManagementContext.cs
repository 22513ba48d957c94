/*
 * Fans connectivity-management calls out to one management context per contained adapter, awaiting
 * each in adapter order and skipping any adapter whose context is null.
 */
using Sage.Data.Exchange.Model;
using System;
using System.Threading.Tasks;
using IServiceProvider = Sage.Data.Exchange.Model.IServiceProvider;

namespace Sage.OverDrive.MultiAdapter
{
    class MultiConnectivityManagementContext : MultiContext<IConnectivityManagementContext>, IConnectivityManagementContext, IDisposableAsync
    {
        public MultiConnectivityManagementContext(MultiConnectivityAdapter adapter, Data.Exchange.DataContext context) : base(adapter, context)
        {
        }

        public async Task LinkToThisMachine()
        {
            // The calls run one after another, so an exception from one context stops the later
            // ones from being called.
            await IterateContexts(async context =>
            {
                await context.LinkToThisMachine();
            });
        }

        public async Task UpdateGlobalIdentifier(string newGlobalIdentifier)
        {
            await IterateContexts(async context =>
            {
                await context.UpdateGlobalIdentifier(newGlobalIdentifier);
            });
        }

        /// <summary>
        /// Creates the inner context from the adapter with the shared Context and, if it supports
        /// async initialisation, initialises it with the given service provider before it is
        /// stored; an exception from either step aborts the whole Initialise.
        /// </summary>
        protected override async Task<IConnectivityManagementContext> GetInitializedContext(IConnectivityAdapter connectivityAdapter, IServiceProvider serviceProvider)
        {
            var result = await connectivityAdapter.CreateConnectivityManagement(Context);
            if (result is ISupportsAsyncInitialisation asyncInitalization)
            {
                await asyncInitalization.Initialise(serviceProvider);
            }
            return result;
        }
    }
}

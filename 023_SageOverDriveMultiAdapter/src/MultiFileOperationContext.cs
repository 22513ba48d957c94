/*
 * Spreads file operations across the file contexts of each contained adapter, all built with the
 * same dataset and base path. Reads return the first non-null answer found in adapter order, while
 * uploads go to every context.
 */
using Sage.Data.Exchange.Model;
using System;
using System.Collections.Generic;
using System.Threading.Tasks;
using IServiceProvider = Sage.Data.Exchange.Model.IServiceProvider;

namespace Sage.OverDrive.MultiAdapter
{
    class MultiFileOperationContext : MultiContext<IFileOperationContext>, IFileOperationContext, IDisposableAsync
    {
        public MultiFileOperationContext(MultiConnectivityAdapter adapter, Data.Exchange.DataContext context, string basePath) : base(adapter, context)
        {
            // Must be set before Initialise runs, because GetInitializedContext passes BasePath to
            // each contained adapter.
            BasePath = basePath;
        }

        public string BasePath { get; }

        /// <summary>
        /// Once a result is found, later contexts are still visited but not queried; an empty list
        /// counts as a result, and null comes back only if every context returns null.
        /// </summary>
        public async Task<IList<IFileElement>> GetChildren(string storeFilePath)
        {
            IList<IFileElement> result = null;
            await IterateContexts(async context =>
            {
                if (result == null)
                {
                    result = await context.GetChildren(storeFilePath);
                }
            });
            return result;
        }

        /// <summary>
        /// Same first-non-null rule as GetChildren, so an empty byte array from the first adapter
        /// ends the search.
        /// </summary>
        public async Task<byte[]> GetFile(string storeFilePath, string storeFileName)
        {
            byte[] result = null;
            await IterateContexts(async context =>
            {
                if (result == null)
                {
                    result = await context.GetFile(storeFilePath, storeFileName);
                }
            });
            return result;
        }

        public async Task UploadFile(string localFilePath, string storeFilePath)
        {
            await IterateContexts(async context =>
            {
                await context.UploadFile(localFilePath, storeFilePath);
            });
        }

        protected override async Task<IFileOperationContext> GetInitializedContext(IConnectivityAdapter connectivityAdapter, IServiceProvider serviceProvider)
        {
            return await connectivityAdapter.CreateFileOperation(Context.Dataset, BasePath);
        }
    }
}

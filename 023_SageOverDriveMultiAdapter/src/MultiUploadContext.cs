/*
 * Sends upload results on to the upload context of each contained adapter. Data, file and verb
 * results are first wrapped in result objects that refer back to this context and are kept in a
 * list of unfinished results until RemoveInProgressResult takes them out. Verb results go only to
 * verb-enabled adapters, all other results go to every adapter, and Complete is forwarded to each
 * context in order.
 */
using Sage.Data.Exchange.Model;
using System;
using System.Collections.Generic;
using System.Threading.Tasks;
using System.Linq;
using Sage.OverDrive.MultiAdapter.Results;
using IServiceProvider = Sage.Data.Exchange.Model.IServiceProvider;

namespace Sage.OverDrive.MultiAdapter
{
    public class MultiUploadContext : MultiContext<IDataSyncUploadContext>, IDataSyncUploadContext, IDisposableAsync
    {
        private List<MultiResult> _unfinishedResults = new List<MultiResult>();

        public MultiUploadContext(MultiConnectivityAdapter adapter, Data.Exchange.DataContext context) : base(adapter, context)
        {
        }

        public async Task Complete()
        {
            await OnComplete();
        }

        public async Task UploadResults(IEnumerable<IResult> results)
        {
            await OnUploadResults(results);
        }

        protected virtual async Task OnUploadResults(IEnumerable<IResult> results)
        {
            // The wrappers sit in a materialised list, so every inner context receives the same
            // wrapper instances when the lazy queries below are enumerated.
            var wrappedResults = WrapResults(results);
            var verbResults = wrappedResults.OfType<IVerbResult>();
            var otherResults = wrappedResults.Except(verbResults);
            // Verb results reach all verb-enabled contexts before the other results reach any
            // context.
            await IterateVerbContexts(async upload =>
            {
                await upload.UploadResults(verbResults);
            });
            await IterateContexts(async upload =>
            {
                await upload.UploadResults(otherResults);
            });
        }

        protected virtual async Task OnComplete()
        {
            await IterateContexts(async upload =>
            {
                await upload.Complete();
            });
        }

        /// <summary>
        /// Results of any other type pass through unwrapped and untracked. For example, a data
        /// result, a verb result and one plain result add two tracked wrappers and return three
        /// items.
        /// </summary>
        protected IEnumerable<IResult> WrapResults(IEnumerable<IResult> results)
        {
            var wrappers = new List<IResult>();
            foreach (var result in results)
            {
                if (result is IDataQueryResult data)
                {
                    var wrapper = new MultiDataQueryResult(this, data);
                    _unfinishedResults.Add(wrapper);
                    wrappers.Add(wrapper);
                }
                else if (result is IFileQueryResult file)
                {
                    var wrapper = new MultiFileQueryResult(this, file);
                    _unfinishedResults.Add(wrapper);
                    wrappers.Add(wrapper);
                }
                else if (result is IVerbResult verb)
                {
                    var wrapper = new MultiVerbResult(this, verb);
                    _unfinishedResults.Add(wrapper);
                    wrappers.Add(wrapper);
                }
                else
                {
                    wrappers.Add(result);
                }
            }
            return wrappers;
        }

        /// <summary>
        /// List.Remove drops the first matching entry and does nothing if the result is not in the
        /// list.
        /// </summary>
        internal void RemoveInProgressResult(MultiResult multiResult)
        {
            _unfinishedResults.Remove(multiResult);
        }

        protected override async Task<IDataSyncUploadContext> GetInitializedContext(IConnectivityAdapter connectivityAdapter, IServiceProvider serviceProvider)
        {
            return await connectivityAdapter.CreateUpload(Context);
        }

        /// <summary>
        /// Returns a completed task without passing the new context on to the contained upload
        /// contexts.
        /// </summary>
        public Task UpdateContext(Data.Exchange.DataContext dataContext)
        {
            return Task.CompletedTask;
        }

    }
}

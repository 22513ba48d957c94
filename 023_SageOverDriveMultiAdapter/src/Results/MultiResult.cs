using System.Threading;
using Sage.Data.Exchange.Model;

namespace Sage.OverDrive.MultiAdapter.Results
{
    /// <summary>
    /// A result handed to every contained upload context. Each context that stores it reports
    /// completion; once all of them have, the wrapped result is told and the wrapper leaves the
    /// upload context's unfinished results. A context that never reports keeps it there.
    /// </summary>
    abstract class MultiResult : IResult
    {
        private int _completed;

        protected MultiResult(MultiUploadContext context, IResult result)
        {
            Context = context;
            WrappedResult = result;
        }

        protected MultiUploadContext Context { get; }

        protected IResult WrappedResult { get; }

        /// <summary>How many contexts receive the result: every contained adapter's.</summary>
        protected virtual int ContextCount => Context.Adapter.ContainedAdapters.Length;

        public void OnUploadComplete()
        {
            if (Interlocked.Increment(ref _completed) == ContextCount)
            {
                WrappedResult.OnUploadComplete();
                Context.RemoveInProgressResult(this);
            }
        }
    }

    /// <summary>
    /// A wrapper that keeps the wrapped result under its own type, for the members it passes on.
    /// </summary>
    abstract class MultiResultT<T> : MultiResult where T : IResult
    {
        protected MultiResultT(MultiUploadContext context, T result) : base(context, result)
        {
            Result = result;
        }

        protected T Result { get; }
    }
}

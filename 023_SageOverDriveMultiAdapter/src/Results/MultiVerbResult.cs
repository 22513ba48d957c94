using System.Collections.Generic;
using System.Linq;
using Sage.Data.Exchange.Model;

namespace Sage.OverDrive.MultiAdapter.Results
{
    /// <summary>
    /// A verb result goes only to the verb-enabled contexts, so it is complete once those have
    /// stored it.
    /// </summary>
    class MultiVerbResult : MultiResultT<IVerbResult>, IVerbResult
    {
        public MultiVerbResult(MultiUploadContext context, IVerbResult result) : base(context, result)
        {
        }

        public VerbEnvelope Verb => Result.Verb;

        public VerbState State => Result.State;

        public string Id => Result.Id;

        public List<NotificationMessage> Messages => Result.Messages;

        protected override int ContextCount => Context.Adapter.GetVerbEnabledAdapterIds().Count();
    }
}

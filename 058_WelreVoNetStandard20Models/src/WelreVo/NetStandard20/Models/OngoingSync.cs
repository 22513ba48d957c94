using WelreVo.NetStandard20.Enums;
using WelreVo.NetStandard20.Messages;

namespace WelreVo.NetStandard20.Models
{
    /// <summary>
    /// An outbound sync the SDK has started: open for data until it is pushed, then polled until
    /// its step is Finalized.
    /// </summary>
    public class OngoingSync
    {
        public string Id { get; set; }
        public string Status { get; set; }
        public SyncStep? StepName { get; set; }
        public PelmeLiaResponse<SyncResponseMessage> ApiResponse { get; set; }
        public bool IsOpenForData { get; set; } = true;
        public bool IsDataSent { get; set; }
        public bool IsFinalised { get; set; }
    }

    /// <summary>
    /// Records handed over in one batch for a sync task, of any outbound kind.
    /// </summary>
    public class BatchSyncModel
    {
        public System.Guid SyncTaskId { get; set; }
        public System.Collections.Generic.List<IOutboundSyncModel> Transactions { get; set; }
    }
}

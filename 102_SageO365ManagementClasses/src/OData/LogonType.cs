/*
 * Enum of logon kinds mapped to service names; Unknown through Service take implicit values 0 to
 * 5.
 */
using Microsoft.OData.Client;

namespace Sage.O365Management.Classes.OData {
    [OriginalName("logonType")]
    public enum LogonType
    {
        [OriginalName("unknown")]
        Unknown,
        [OriginalName("interactive")]
        Interactive,
        [OriginalName("remoteInteractive")]
        RemoteInteractive,
        [OriginalName("network")]
        Network,
        [OriginalName("batch")]
        Batch,
        [OriginalName("service")]
        Service,
        /// <summary>
        /// UnknownFutureValue is pinned to 127, leaving 6 to 126 without a named member.
        /// </summary>
        [OriginalName("unknownFutureValue")]
        UnknownFutureValue = 127,
    }
}

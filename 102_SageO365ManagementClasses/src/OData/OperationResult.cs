/*
 * Enum of operation outcomes mapped to service names; Success is 0, so an unset value reads as
 * success.
 */
using Microsoft.OData.Client;

namespace Sage.O365Management.Classes.OData {
    [OriginalName("operationResult")]
    public enum OperationResult
    {
        [OriginalName("success")]
        Success,
        [OriginalName("failure")]
        Failure,
        [OriginalName("timeout")]
        Timeout,
        [OriginalName("unknownFutureValue")]
        UnknownFutureValue,
    }
}

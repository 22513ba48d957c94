/*
 * Enum of operation progress states with PascalCase service names; NotStarted is 0 and the
 * default.
 */
using Microsoft.OData.Client;

namespace Sage.O365Management.Classes.OData {
    [OriginalName("operationStatus")]
    public enum OperationStatus
    {
        [OriginalName("NotStarted")]
        NotStarted,
        [OriginalName("Running")]
        Running,
        [OriginalName("Completed")]
        Completed,
        [OriginalName("Failed")]
        Failed,
    }
}

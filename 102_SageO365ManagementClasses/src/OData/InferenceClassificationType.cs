/*
 * Two-value enum, Focused (0) and Other (1), each tied to its lowercase service name by
 * OriginalName.
 */
using Microsoft.OData.Client;

namespace Sage.O365Management.Classes.OData {
    [OriginalName("inferenceClassificationType")]
    public enum InferenceClassificationType
    {
        [OriginalName("focused")]
        Focused,
        [OriginalName("other")]
        Other,
    }
}

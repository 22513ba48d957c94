/*
 * Sets which directions of clipboard sharing between host and container are blocked: both, host to
 * container, container to host, or none. NotConfigured is the zero value.
 */
namespace Sage.O365Management.Classes.OData
{
    /// <summary>
    /// Defines the set of methods available for clipboard data leakage protection
    /// </summary>
    [Microsoft.OData.Client.OriginalNameAttribute("applicationGuardBlockClipboardSharingType")]
    public enum ApplicationGuardBlockClipboardSharingType
    {

        [Microsoft.OData.Client.OriginalNameAttribute("notConfigured")]
        NotConfigured = 0,

        [Microsoft.OData.Client.OriginalNameAttribute("blockBoth")]
        BlockBoth = 1,

        [Microsoft.OData.Client.OriginalNameAttribute("blockHostToContainer")]
        BlockHostToContainer = 2,

        [Microsoft.OData.Client.OriginalNameAttribute("blockContainerToHost")]
        BlockContainerToHost = 3,

        /// <summary>
        /// BlockNone at 4 is distinct from NotConfigured at 0: one serializes as blockNone, the
        /// other as notConfigured.
        /// </summary>
        [Microsoft.OData.Client.OriginalNameAttribute("blockNone")]
        BlockNone = 4,
    }
}

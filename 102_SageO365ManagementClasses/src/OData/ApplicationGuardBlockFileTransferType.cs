/*
 * Sets which kinds of file transfer are blocked: images and text, images only, text only, or none.
 * NotConfigured is zero.
 */
namespace Sage.O365Management.Classes.OData
{
    /// <summary>
    /// Defines the set of methods available for blocking file transfer
    /// </summary>
    [Microsoft.OData.Client.OriginalNameAttribute("applicationGuardBlockFileTransferType")]
    public enum ApplicationGuardBlockFileTransferType
    {

        [Microsoft.OData.Client.OriginalNameAttribute("notConfigured")]
        NotConfigured = 0,

        [Microsoft.OData.Client.OriginalNameAttribute("blockImageAndTextFile")]
        BlockImageAndTextFile = 1,

        [Microsoft.OData.Client.OriginalNameAttribute("blockImageFile")]
        BlockImageFile = 2,

        [Microsoft.OData.Client.OriginalNameAttribute("blockNone")]
        BlockNone = 3,

        /// <summary>
        /// BlockTextFile comes last at 4, after BlockNone at 3, so numeric order does not follow
        /// how much is blocked.
        /// </summary>
        [Microsoft.OData.Client.OriginalNameAttribute("blockTextFile")]
        BlockTextFile = 4,
    }
}

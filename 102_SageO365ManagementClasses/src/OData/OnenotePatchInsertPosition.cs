/*
 * Enum of insert positions, After (0) or Before (1), with PascalCase service names.
 */
using Microsoft.OData.Client;

namespace Sage.O365Management.Classes.OData {
    [OriginalName("onenotePatchInsertPosition")]
    public enum OnenotePatchInsertPosition
    {
        [OriginalName("After")]
        After,
        [OriginalName("Before")]
        Before,
    }
}

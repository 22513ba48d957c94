/*
 * Enum of OneNote patch actions; its OriginalName values are PascalCase and equal the member
 * names, so the wire strings are "Replace", "Append" and so on.
 */
using Microsoft.OData.Client;

namespace Sage.O365Management.Classes.OData {
    [OriginalName("onenotePatchActionType")]
    public enum OnenotePatchActionType
    {
        [OriginalName("Replace")]
        Replace,
        [OriginalName("Append")]
        Append,
        [OriginalName("Delete")]
        Delete,
        [OriginalName("Insert")]
        Insert,
        [OriginalName("Prepend")]
        Prepend,
    }
}

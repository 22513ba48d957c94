/*
 * Enum of OneNote user roles mapped to PascalCase service names.
 */
using Microsoft.OData.Client;

namespace Sage.O365Management.Classes.OData {
    [OriginalName("onenoteUserRole")]
    public enum OnenoteUserRole
    {
        [OriginalName("Owner")]
        Owner,
        [OriginalName("Contributor")]
        Contributor,
        [OriginalName("Reader")]
        Reader,
        /// <summary>
        /// None is -1, so the default value 0 is Owner.
        /// </summary>
        [OriginalName("None")]
        None = -1,
    }
}

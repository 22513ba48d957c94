/*
 * Lists the states an action can be in. The OData client maps each numbered member to and from the
 * camelCase name in its OriginalNameAttribute, not the C# member name.
 */
using System;

namespace Sage.O365Management.Classes.OData
{
    /// <summary>
    /// Action status
    /// </summary>
    [Microsoft.OData.Client.OriginalNameAttribute("actionState")]
    public enum ActionState
    {

        /// <summary>
        /// Zero is the default for an enum field, so an ActionState that is never assigned reads as
        /// None and serializes as none.
        /// </summary>
        [Microsoft.OData.Client.OriginalNameAttribute("none")]
        None = 0,

        [Microsoft.OData.Client.OriginalNameAttribute("pending")]
        Pending = 1,

        [Microsoft.OData.Client.OriginalNameAttribute("canceled")]
        Canceled = 2,

        [Microsoft.OData.Client.OriginalNameAttribute("active")]
        Active = 3,

        [Microsoft.OData.Client.OriginalNameAttribute("done")]
        Done = 4,

        [Microsoft.OData.Client.OriginalNameAttribute("failed")]
        Failed = 5,

        [Microsoft.OData.Client.OriginalNameAttribute("notSupported")]
        NotSupported = 6,
    }
}

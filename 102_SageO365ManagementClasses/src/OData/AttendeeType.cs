/*
 * Tells whether an event attendee is required, optional or a resource. Required is the zero value,
 * so an attendee whose type is never set reads as Required.
 */
using System;

namespace Sage.O365Management.Classes.OData
{
    /// <summary>
    ///Type of the event attendee
    /// </summary>
    [Microsoft.OData.Client.OriginalNameAttribute("attendeeType")]
    public enum AttendeeType
    {

        [Microsoft.OData.Client.OriginalNameAttribute("required")]
        Required = 0,

        [Microsoft.OData.Client.OriginalNameAttribute("optional")]
        Optional = 1,

        [Microsoft.OData.Client.OriginalNameAttribute("resource")]
        Resource = 2,
    }
}

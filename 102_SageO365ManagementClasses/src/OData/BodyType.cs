using System;

namespace Sage.O365Management.Classes.OData
{
    /// <summary>
    /// Type of content in the event body
    /// </summary>
    [Microsoft.OData.Client.OriginalNameAttribute("bodyType")]
    public enum BodyType
    {

        /// <summary>
        /// Text is 0, so an unset body type reads as plain text.
        /// </summary>
        [Microsoft.OData.Client.OriginalNameAttribute("text")]
        Text = 0,

        [Microsoft.OData.Client.OriginalNameAttribute("html")]
        Html = 1,
    }
}

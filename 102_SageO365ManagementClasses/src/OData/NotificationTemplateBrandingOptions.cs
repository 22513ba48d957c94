/*
 * Flags enum of branding items for notification templates, mapped to service names.
 */
using Microsoft.OData.Client;

namespace Sage.O365Management.Classes.OData {
    /// <summary>
    /// Members combine by bitwise OR: None is 0 and each option is its own bit, so logo plus name
    /// is 1 | 2 = 3.
    /// </summary>
    [System.Flags()]
    [OriginalName("notificationTemplateBrandingOptions")]
    public enum NotificationTemplateBrandingOptions
    {
        [OriginalName("none")]
        None = 0,
        [OriginalName("includeCompanyLogo")]
        IncludeCompanyLogo = 1,
        [OriginalName("includeCompanyName")]
        IncludeCompanyName = 2,
        [OriginalName("includeContactInformation")]
        IncludeContactInformation = 4,
    }
}

namespace Sage.O365Management.Classes
{
    /// <summary>
    /// Same OperationInfo layout as the calendar operations, with the second path always null.
    /// GetContactsPerPage differs from GetContacts only in its two flags, and GetTotalContacts
    /// addresses the /$count path segment.
    /// </summary>
    public enum enumOperationContact
    {
        /// <summary>
        /// Gets contacts
        /// </summary>
        [OperationInfo("GET", "/me/contacts", null, typeof(OData.Contacts), false, false)]
        GetContacts,

        /// <summary>
        /// Gets contacts using paging
        /// </summary>
        [OperationInfo("GET", "/me/contacts", null, typeof(OData.Contacts), true, true)]
        GetContactsPerPage,

        /// <summary>
        /// Gets total contacts
        /// </summary>
        [OperationInfo("GET", "/me/contacts/$count", null, typeof(OData.Contacts), true, true)]
        GetTotalContacts,

        /// <summary>
        /// Gets contact
        /// </summary>
        [OperationInfo("GET", "/me/contacts/{contactId}", null, typeof(OData.Contact), false, false)]
        GetContact,

        /// <summary>
        /// Create contact
        /// </summary>
        [OperationInfo("POST", "/me/contacts", null, typeof(OData.Contact), false, false)]
        CreateContact,

        /// <summary>
        /// UpdateContact
        /// </summary>
        [OperationInfo("PATCH", "/me/contacts/{contactId}", null, typeof(OData.Contact), false, false)]
        UpdateContact,

        /// <summary>
        /// DeleteContact
        /// </summary>
        [OperationInfo("DELETE", "/me/contacts/{contactId}", null, typeof(OData.Contact), false, false)]
        DeleteContact
    }
}

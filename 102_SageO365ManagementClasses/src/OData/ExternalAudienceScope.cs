namespace Sage.O365Management.Classes.OData
{
    #region Using Directives

    using Microsoft.OData.Client;
    using System.Xml.Serialization;

    #endregion

    /// <summary>Specifies the scope of audience for a response from an external script or executable.</summary>
    [OriginalName("externalAudienceScope")]
    public enum ExternalAudienceScope
    {
        /// <summary>None, the default value: 0. The external script or executable cannot send responses.</summary>
        [OriginalName("none")]
        None,
        /// <summary>Contacts only, the value: 1. The external script or executable can only send responses to contacts of the signed in user.</summary>
        [OriginalName("contactsOnly")]
        ContactsOnly,
        /// <summary>All, the value: 2. The external script or executable can send responses to anyone.</summary>
        [OriginalName("all")]
        All,
    }
}

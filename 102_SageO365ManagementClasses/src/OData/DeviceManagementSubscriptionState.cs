namespace Sage.O365Management.Classes.OData
{
    #region Using Directives

    using Microsoft.OData.Client;
    using System.Xml.Serialization;

    #endregion

    /// <summary>Represents current subscription state.</summary>
    [OriginalName("deviceManagementSubscriptionState")]
    public enum DeviceManagementSubscriptionState
    {
        /// <summary>Pending.</summary>
        [OriginalName("pending")]
        Pending,
        /// <summary>Active.</summary>
        [OriginalName("active")]
        Active,
        /// <summary>Warning.</summary>
        [OriginalName("warning")]
        Warning,
        /// <summary>Disabled.</summary>
        [OriginalName("disabled")]
        Disabled,
        /// <summary>Deleted.</summary>
        [OriginalName("deleted")]
        Deleted,
        /// <summary>Blocked.</summary>
        [OriginalName("blocked")]
        Blocked,
        /// <summary>Locked Out.</summary>
        [OriginalName("lockedOut")]
        LockedOut = 8,
    }
}

namespace Sage.O365Management.Classes.OData
{
    #region Using Directives

    using Microsoft.OData.Client;
    using System.Xml.Serialization;

    #endregion

    /// <summary>The compliance action types enumeration.</summary>
    [OriginalName("deviceComplianceActionType")]
    public enum DeviceComplianceActionType
    {
        /// <summary>Represents No Action On Device.</summary>
        [OriginalName("noAction")]
        NoAction,
        /// <summary>Represents a Notification the device.</summary>
        [OriginalName("notification")]
        Notification,
        /// <summary>Represents a Block Action.</summary>
        [OriginalName("block")]
        Block,
        /// <summary>Represents a Retire action.</summary>
        [OriginalName("retire")]
        Retire,
        /// <summary>Represents a Wipe action.</summary>
        [OriginalName("wipe")]
        Wipe,
        /// <summary>Represents the removal of resource access profiles.</summary>
        [OriginalName("removeResourceAccessProfiles")]
        RemoveResourceAccessProfiles,
        /// <summary>Represents the action of a Push Notification.</summary>
        [OriginalName("pushNotification")]
        PushNotification = 9,
    }
}

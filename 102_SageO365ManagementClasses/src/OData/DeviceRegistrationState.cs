namespace Sage.O365Management.Classes.OData
{
    #region Using Directives

    using Microsoft.OData.Client;
    using System.Xml.Serialization;

    #endregion

    /// <summary>Where Possible Registration states are stored.</summary>
    [OriginalName("deviceRegistrationState")]
    public enum DeviceRegistrationState
    {
        /// <summary>Not Registered.</summary>
        [OriginalName("notRegistered")]
        NotRegistered,
        /// <summary>Registered.</summary>
        [OriginalName("registered")]
        Registered = 2,
        /// <summary>Revoked.</summary>
        [OriginalName("revoked")]
        Revoked,
        /// <summary>Key Conflict.</summary>
        [OriginalName("keyConflict")]
        KeyConflict,
        /// <summary>Approval Pending.</summary>
        [OriginalName("approvalPending")]
        ApprovalPending,
        /// <summary>Certificate Reset.</summary>
        [OriginalName("certificateReset")]
        CertificateReset,
        /// <summary>Not Registered Pending Enrollment.</summary>
        [OriginalName("notRegisteredPendingEnrollment")]
        NotRegisteredPendingEnrollment,
        /// <summary>Unknown.</summary>
        [OriginalName("unknown")]
        Unknown,
    }
}

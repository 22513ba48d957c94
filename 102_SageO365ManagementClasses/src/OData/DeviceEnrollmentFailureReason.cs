namespace Sage.O365Management.Classes.OData
{
    #region Using Directives

    using Microsoft.OData.Client;
    using System.Xml.Serialization;

    #endregion

    /// <summary>The DeviceEnrollmentFailureReason.</summary>
    [OriginalName("deviceEnrollmentFailureReason")]
    public enum DeviceEnrollmentFailureReason
    {
        /// <summary>Unknown Value.</summary>
        [OriginalName("unknown")]
        Unknown,
        /// <summary>Authentication.</summary>
        [OriginalName("authentication")]
        Authentication,
        /// <summary>Authorization.</summary>
        [OriginalName("authorization")]
        Authorization,
        /// <summary>AccountValidation.</summary>
        [OriginalName("accountValidation")]
        AccountValidation,
        /// <summary>UserValidation.</summary>
        [OriginalName("userValidation")]
        UserValidation,
        /// <summary>DeviceNotSupported.</summary>
        [OriginalName("deviceNotSupported")]
        DeviceNotSupported,
        /// <summary>InMaintenance.</summary>
        [OriginalName("inMaintenance")]
        InMaintenance,
        /// <summary>BadRequest.</summary>
        [OriginalName("badRequest")]
        BadRequest,
        /// <summary>FeatureNotSupported.</summary>
        [OriginalName("featureNotSupported")]
        FeatureNotSupported,
        /// <summary>EnrollmentRestrictionsEnforced.</summary>
        [OriginalName("enrollmentRestrictionsEnforced")]
        EnrollmentRestrictionsEnforced,
        /// <summary>ClientDisconnected.</summary>
        [OriginalName("clientDisconnected")]
        ClientDisconnected,
        /// <summary>UserAbandonment.</summary>
        [OriginalName("userAbandonment")]
        UserAbandonment,
    }
}

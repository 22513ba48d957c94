namespace Sage.O365Management.Classes.OData
{
    #region Using Directives

    using Microsoft.OData.Client;
    using System.Xml.Serialization;

    #endregion

    /// <summary>The DeviceEnrollmentType.</summary>
    [OriginalName("deviceEnrollmentType")]
    public enum DeviceEnrollmentType
    {
        /// <summary>Unknown.</summary>
        [OriginalName("unknown")]
        Unknown,
        /// <summary>UserEnrollment.</summary>
        [OriginalName("userEnrollment")]
        UserEnrollment,
        /// <summary>DeviceEnrollmentManager.</summary>
        [OriginalName("deviceEnrollmentManager")]
        DeviceEnrollmentManager,
        /// <summary>AppleBulkWithUser.</summary>
        [OriginalName("appleBulkWithUser")]
        AppleBulkWithUser,
        /// <summary>AppleBulkWithoutUser.</summary>
        [OriginalName("appleBulkWithoutUser")]
        AppleBulkWithoutUser,
        /// <summary>WindowsAzureADJoin.</summary>
        [OriginalName("windowsAzureADJoin")]
        WindowsAzureADJoin,
        /// <summary>WindowsBulkUserless.</summary>
        [OriginalName("windowsBulkUserless")]
        WindowsBulkUserless,
        /// <summary>WindowsAutoEnrollment.</summary>
        [OriginalName("windowsAutoEnrollment")]
        WindowsAutoEnrollment,
        /// <summary>WindowsBulkAzureDomainJoin.</summary>
        [OriginalName("windowsBulkAzureDomainJoin")]
        WindowsBulkAzureDomainJoin,
        /// <summary>WindowsCoManagement.</summary>
        [OriginalName("windowsCoManagement")]
        WindowsCoManagement,
    }
}

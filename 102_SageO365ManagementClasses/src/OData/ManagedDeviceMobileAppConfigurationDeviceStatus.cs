using System.CodeDom.Compiler;
using System;
using Microsoft.OData.Client;

namespace Sage.O365Management.Classes.OData
{
    [OriginalName("managedDeviceMobileAppConfigurationDeviceStatusSingle")]
    public class ManagedDeviceMobileAppConfigurationDeviceStatusSingle : DataServiceQuerySingle<ManagedDeviceMobileAppConfigurationDeviceStatus>
    {
        #region Constructors
            public ManagedDeviceMobileAppConfigurationDeviceStatusSingle(DataServiceContext context, string path)
                : base(context, path) { }
    
            public ManagedDeviceMobileAppConfigurationDeviceStatusSingle(DataServiceContext context, string path, bool isComposable)
                : base(context, path, isComposable) { }
    
            public ManagedDeviceMobileAppConfigurationDeviceStatusSingle(DataServiceQuerySingle<ManagedDeviceMobileAppConfigurationDeviceStatus> query)
                : base(query) { }
        #endregion
    }
    /// <summary>
    /// There are no media properties defined for this entity.
    /// </summary>
    [Key("id")]
    [OriginalName("managedDeviceMobileAppConfigurationDeviceStatus")]
    public class ManagedDeviceMobileAppConfigurationDeviceStatus : Entity
    {
        #region Factory Method
    
        /// <summary>
        /// Create a new ManagedDeviceMobileAppConfigurationDeviceStatus object.
        /// </summary>
        /// <param name="ID">Initial value of id.</param>
        /// <param name="complianceGracePeriodExpirationDateTime">Initial value of complianceGracePeriodExpirationDateTime.</param>
        /// <param name="status">Initial value of status.</param>
        /// <param name="lastReportedDateTime">Initial value of lastReportedDateTime.</param>
        public static ManagedDeviceMobileAppConfigurationDeviceStatus CreateManagedDeviceMobileAppConfigurationDeviceStatus(string ID, global::System.DateTimeOffset complianceGracePeriodExpirationDateTime, global::Sage.O365Management.Classes.OData.ComplianceStatus status, global::System.DateTimeOffset lastReportedDateTime)
        {
            return new ManagedDeviceMobileAppConfigurationDeviceStatus
            {
                Id = ID,
                ComplianceGracePeriodExpirationDateTime = complianceGracePeriodExpirationDateTime,
                Status = status,
                LastReportedDateTime = lastReportedDateTime,
            };
        }
        #endregion
        #region Primitive Properties
    
        /// <summary>
        /// There are no comments for Property deviceDisplayName in the schema.
        /// </summary>
        [OriginalName("deviceDisplayName")]
        public string DeviceDisplayName
        {
            get
            {
                return this._DeviceDisplayName;
            }
            set
            {
                this._DeviceDisplayName = value;
                this.OnPropertyChanged("deviceDisplayName");
            }
        }
        [GeneratedCode("Microsoft.OData.Client.Design.T4", "2.4.0")]
        private string _DeviceDisplayName;
    
        /// <summary>
        /// There are no comments for Property userName in the schema.
        /// </summary>
        [OriginalName("userName")]
        public string UserName
        {
            get
            {
                return this._UserName;
            }
            set
            {
                this._UserName = value;
                this.OnPropertyChanged("userName");
            }
        }
        [GeneratedCode("Microsoft.OData.Client.Design.T4", "2.4.0")]
        private string _UserName;
    
        /// <summary>
        /// There are no comments for Property deviceModel in the schema.
        /// </summary>
        [OriginalName("deviceModel")]
        public string DeviceModel
        {
            get
            {
                return this._DeviceModel;
            }
            set
            {
                this._DeviceModel = value;
                this.OnPropertyChanged("deviceModel");
            }
        }
        [GeneratedCode("Microsoft.OData.Client.Design.T4", "2.4.0")]
        private string _DeviceModel;
    
        /// <summary>
        /// There are no comments for Property complianceGracePeriodExpirationDateTime in the schema.
        /// </summary>
        [OriginalName("complianceGracePeriodExpirationDateTime")]
        public global::System.DateTimeOffset ComplianceGracePeriodExpirationDateTime
        {
            get
            {
                return this._ComplianceGracePeriodExpirationDateTime;
            }
            set
            {
                this._ComplianceGracePeriodExpirationDateTime = value;
                this.OnPropertyChanged("complianceGracePeriodExpirationDateTime");
            }
        }
        [GeneratedCode("Microsoft.OData.Client.Design.T4", "2.4.0")]
        private global::System.DateTimeOffset _ComplianceGracePeriodExpirationDateTime;
    
        /// <summary>
        /// There are no comments for Property status in the schema.
        /// </summary>
        [OriginalName("status")]
        public global::Sage.O365Management.Classes.OData.ComplianceStatus Status
        {
            get
            {
                return this._Status;
            }
            set
            {
                this._Status = value;
                this.OnPropertyChanged("status");
            }
        }
        [GeneratedCode("Microsoft.OData.Client.Design.T4", "2.4.0")]
        private global::Sage.O365Management.Classes.OData.ComplianceStatus _Status;
    
        /// <summary>
        /// There are no comments for Property lastReportedDateTime in the schema.
        /// </summary>
        [OriginalName("lastReportedDateTime")]
        public global::System.DateTimeOffset LastReportedDateTime
        {
            get
            {
                return this._LastReportedDateTime;
            }
            set
            {
                this._LastReportedDateTime = value;
                this.OnPropertyChanged("lastReportedDateTime");
            }
        }
        [GeneratedCode("Microsoft.OData.Client.Design.T4", "2.4.0")]
        private global::System.DateTimeOffset _LastReportedDateTime;
    
        /// <summary>
        /// There are no comments for Property userPrincipalName in the schema.
        /// </summary>
        [OriginalName("userPrincipalName")]
        public string UserPrincipalName
        {
            get
            {
                return this._UserPrincipalName;
            }
            set
            {
                this._UserPrincipalName = value;
                this.OnPropertyChanged("userPrincipalName");
            }
        }
        [GeneratedCode("Microsoft.OData.Client.Design.T4", "2.4.0")]
        private string _UserPrincipalName;

        #endregion
    }
}

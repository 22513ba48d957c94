using System.CodeDom.Compiler;
using System;
using Microsoft.OData.Client;

namespace Sage.O365Management.Classes.OData
{
    [OriginalName("managedDeviceMobileAppConfigurationUserStatusSingle")]
    public class ManagedDeviceMobileAppConfigurationUserStatusSingle : DataServiceQuerySingle<ManagedDeviceMobileAppConfigurationUserStatus>
    {
        #region Constructors
            public ManagedDeviceMobileAppConfigurationUserStatusSingle(DataServiceContext context, string path)
                : base(context, path) { }
    
            public ManagedDeviceMobileAppConfigurationUserStatusSingle(DataServiceContext context, string path, bool isComposable)
                : base(context, path, isComposable) { }
    
            public ManagedDeviceMobileAppConfigurationUserStatusSingle(DataServiceQuerySingle<ManagedDeviceMobileAppConfigurationUserStatus> query)
                : base(query) { }
        #endregion
    }
    /// <summary>
    /// There are no media properties defined for this entity.
    /// </summary>
    [Key("id")]
    [OriginalName("managedDeviceMobileAppConfigurationUserStatus")]
    public class ManagedDeviceMobileAppConfigurationUserStatus : Entity
    {
        #region Factory Method
    
        /// <summary>
        /// Create a new ManagedDeviceMobileAppConfigurationUserStatus object.
        /// </summary>
        /// <param name="ID">Initial value of id.</param>
        /// <param name="devicesCount">Initial value of devicesCount.</param>
        /// <param name="status">Initial value of status.</param>
        /// <param name="lastReportedDateTime">Initial value of lastReportedDateTime.</param>
        public static ManagedDeviceMobileAppConfigurationUserStatus CreateManagedDeviceMobileAppConfigurationUserStatus(string ID, int devicesCount, global::Sage.O365Management.Classes.OData.ComplianceStatus status, global::System.DateTimeOffset lastReportedDateTime)
        {
            return new ManagedDeviceMobileAppConfigurationUserStatus
            {
                Id = ID,
                DevicesCount = devicesCount,
                Status = status,
                LastReportedDateTime = lastReportedDateTime,
            };
        }
        #endregion
        #region Primitive Properties
    
        /// <summary>
        /// There are no comments for Property userDisplayName in the schema.
        /// </summary>
        [OriginalName("userDisplayName")]
        public string UserDisplayName
        {
            get
            {
                return this._UserDisplayName;
            }
            set
            {
                this._UserDisplayName = value;
                this.OnPropertyChanged("userDisplayName");
            }
        }
        [GeneratedCode("Microsoft.OData.Client.Design.T4", "2.4.0")]
        private string _UserDisplayName;

        /// <summary>
        /// There are no comments for Property devicesCount in the schema.
        /// </summary>
        [OriginalName("devicesCount")]
        public int DevicesCount
        {
            get
            {
                return this._DevicesCount;
            }
            set
            {
                this._DevicesCount = value;
                this.OnPropertyChanged("devicesCount");
            }
        }
        [GeneratedCode("Microsoft.OData.Client.Design.T4", "2.4.0")]
        private int _DevicesCount;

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

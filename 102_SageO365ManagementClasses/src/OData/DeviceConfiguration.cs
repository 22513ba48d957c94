namespace Sage.O365Management.Classes.OData
{
    using System;
    using System.ComponentModel;
    using Microsoft.OData.Client;
    using Microsoft.OData.Edm;
    
    /// <summary>
    /// Device Management Device configuration
    /// </summary>
    [Microsoft.OData.Client.KeyAttribute("id")]
    [Microsoft.OData.Client.OriginalNameAttribute("androidWorkProfileCustomConfiguration")]
    public class AndroidWorkProfileCustomConfiguration : DeviceConfiguration
    {
        /// <summary>
        /// Create a new resource.
        /// </summary>
        /// <param name="ID">Initial value of Id.</param>
        /// <param name="lastModifiedDateTime">Initial value of lastModifiedDateTime.</param>
        /// <param name="createdDateTime">Initial value of createdDateTime.</param>
        /// <param name="displayName">Initial value of displayName.</param>
        /// <param name="version">Initial value of version.</param>
        [System.CodeDom.Compiler.GeneratedCode("Microsoft.OData.Client.Design.T4", "2.4.0")]
        public static AndroidWorkProfileCustomConfiguration CreateAndroidWorkProfileCustomConfiguration(string ID, global::System.DateTimeOffset lastModifiedDateTime, global::System.DateTimeOffset createdDateTime, string displayName, int version)
        {
            AndroidWorkProfileCustomConfiguration androidWorkProfileCustomConfiguration = new AndroidWorkProfileCustomConfiguration();
            androidWorkProfileCustomConfiguration.Id = ID;
            androidWorkProfileCustomConfiguration.LastModifiedDateTime = lastModifiedDateTime;
            androidWorkProfileCustomConfiguration.CreatedDateTime = createdDateTime;
            androidWorkProfileCustomConfiguration.DisplayName = displayName;
            androidWorkProfileCustomConfiguration.Version = version;
            return androidWorkProfileCustomConfiguration;
        }
        /// <summary>
        /// There are no comments for Property omaSettings in the schema.
        /// </summary>
        [System.CodeDom.Compiler.GeneratedCode("Microsoft.OData.Client.Design.T4", "2.4.0")]
        [Microsoft.OData.Client.OriginalNameAttribute("omaSettings")]
        public global::System.Collections.ObjectModel.ObservableCollection<OmaSetting> OmaSettings
        {
            get
            {
                return this._OmaSettings;
            }
            set
            {
                this._OmaSettings = value;
                this.OnPropertyChanged("omaSettings");
            }
        }
        [System.CodeDom.Compiler.GeneratedCode("Microsoft.OData.Client.Design.T4", "2.4.0")]
        private global::System.Collections.ObjectModel.ObservableCollection<OmaSetting> _OmaSettings = new global::System.Collections.ObjectModel.ObservableCollection<OmaSetting>();
    }
    #region Related entity classes
    #region AndroidWorkProfileCustomConfiguration
    /// <summary>
    /// Query single class.
    /// </summary>
    [Microsoft.OData.Client.OriginalNameAttribute("androidWorkProfileCustomConfigurationSingle")]
    public class AndroidWorkProfileCustomConfigurationSingle : global::Microsoft.OData.Client.DataServiceQuerySingle<AndroidWorkProfileCustomConfiguration>
    {
        /// <summary>
        /// Initialize a new AndroidWorkProfileCustomConfiguration object.
        /// </summary>
        [System.CodeDom.Compiler.GeneratedCode("Microsoft.OData.Client.Design.T4", "2.4.0")]
        public AndroidWorkProfileCustomConfigurationSingle(global::Microsoft.OData.Client.DataServiceContext context, string path) : 
                base(context, path)
        {
        }
        
        /// <summary>
        /// Initialize a new AndroidWorkProfileCustomConfiguration object.
        /// </summary>
        [System.CodeDom.Compiler.GeneratedCode("Microsoft.OData.Client.Design.T4", "2.4.0")]
        public AndroidWorkProfileCustomConfigurationSingle(global::Microsoft.OData.Client.DataServiceContext context, string path, bool isComposable) : 
                base(context, path, isComposable)
        {
        }
        
        /// <summary>
        /// Initialize a new AndroidWorkProfileCustomConfiguration object.
        /// </summary>
        [System.CodeDom.Compiler.GeneratedCode("Microsoft.OData.Client.Design.T4", "2.4.0")]
        public AndroidWorkProfileCustomConfigurationSingle(global::Microsoft.OData.Client.DataServiceQuerySingle<AndroidWorkProfileCustomConfiguration> query) : 
                base(query)
        {
        }
        [System.CodeDom.Compiler.GeneratedCode("Microsoft.OData.Client.Design.T4", "2.4.0")]
        private global::Microsoft.OData.Client.DataServiceQuery<DeviceConfigurationAssignment> _Assignments;
        
        /// <summary>
        /// There are no comments for assignments in the schema.
        /// </summary>
        [System.CodeDom.Compiler.GeneratedCode("Microsoft.OData.Client.Design.T4", "2.4.0")]
        [Microsoft.OData.Client.OriginalNameAttribute("assignments")]
        public global::Microsoft.OData.Client.DataServiceQuery<DeviceConfigurationAssignment> Assignments
        {
            get
            {
                if (!this.IsComposable)
                {
                    throw new global::System.NotSupportedException("The previous function is not composable.");
                }
                if ((this._Assignments == null))
                {
                    this._Assignments = this.Context.CreateQuery<DeviceConfigurationAssignment>(this.GetPath("assignments"));
                }
                return this._Assignments;
            }
        }
        [System.CodeDom.Compiler.GeneratedCode("Microsoft.OData.Client.Design.T4", "2.4.0")]
        private global::Microsoft.OData.Client.DataServiceQuery<DeviceConfigurationDeviceStatus> _DeviceStatuses;
        
        /// <summary>
        /// There are no comments for deviceStatuses in the schema.
        /// </summary>
        [System.CodeDom.Compiler.GeneratedCode("Microsoft.OData.Client.Design.T4", "2.4.0")]
        [Microsoft.OData.Client.OriginalNameAttribute("deviceStatuses")]
        public global::Microsoft.OData.Client.DataServiceQuery<DeviceConfigurationDeviceStatus> DeviceStatuses
        {
            get
            {
                if (!this.IsComposable)
                {
                    throw new global::System.NotSupportedException("The previous function is not composable.");
                }
                if ((this._DeviceStatuses == null))
                {
                    this._DeviceStatuses = this.Context.CreateQuery<DeviceConfigurationDeviceStatus>(this.GetPath("deviceStatuses"));
                }
                return this._DeviceStatuses;
            }
        }
        [System.CodeDom.Compiler.GeneratedCode("Microsoft.OData.Client.Design.T4", "2.4.0")]
        private global::Microsoft.OData.Client.DataServiceQuery<DeviceConfigurationUserStatus> _UserStatuses;
        
        /// <summary>
        /// There are no comments for userStatuses in the schema.
        /// </summary>
        [System.CodeDom.Compiler.GeneratedCode("Microsoft.OData.Client.Design.T4", "2.4.0")]
        [Microsoft.OData.Client.OriginalNameAttribute("userStatuses")]
        public global::Microsoft.OData.Client.DataServiceQuery<DeviceConfigurationUserStatus> UserStatuses
        {
            get
            {
                if (!this.IsComposable)
                {
                    throw new global::System.NotSupportedException("The previous function is not composable.");
                }
                if ((this._UserStatuses == null))
                {
                    this._UserStatuses = this.Context.CreateQuery<DeviceConfigurationUserStatus>(this.GetPath("userStatuses"));
                }
                return this._UserStatuses;
            }
        }
        [System.CodeDom.Compiler.GeneratedCode("Microsoft.OData.Client.Design.T4", "2.4.0")]
        private DeviceConfigurationDeviceOverviewSingle _DeviceStatusOverview;
        
        /// <summary>
        /// There are no comments for deviceStatusOverview in the schema.
        /// </summary>
        [System.CodeDom.Compiler.GeneratedCode("Microsoft.OData.Client.Design.T4", "2.4.0")]
        [Microsoft.OData.Client.OriginalNameAttribute("deviceStatusOverview")]
        public DeviceConfigurationDeviceOverviewSingle DeviceStatusOverview
        {
            get
            {
                if (!this.IsComposable)
                {
                    throw new global::System.NotSupportedException("The previous function is not composable.");
                }
                if ((this._DeviceStatusOverview == null))
                {
                    this._DeviceStatusOverview = new DeviceConfigurationDeviceOverviewSingle(this.Context, this.GetPath("deviceStatusOverview"));
                }
                return this._DeviceStatusOverview;
            }
        }
        [System.CodeDom.Compiler.GeneratedCode("Microsoft.OData.Client.Design.T4", "2.4.0")]
        private DeviceConfigurationUserOverviewSingle _UserStatusOverview;
        
        /// <summary>
        /// There are no comments for userStatusOverview in the schema.
        /// </summary>
        [System.CodeDom.Compiler.GeneratedCode("Microsoft.OData.Client.Design.T4", "2.4.0")]
        [Microsoft.OData.Client.OriginalNameAttribute("userStatusOverview")]
        public DeviceConfigurationUserOverviewSingle UserStatusOverview
        {
            get
            {
                if (!this.IsComposable)
                {
                    throw new global::System.NotSupportedException("The previous function is not composable.");
                }
                if ((this._UserStatusOverview == null))
                {
                    this._UserStatusOverview = new DeviceConfigurationUserOverviewSingle(this.Context, this.GetPath("userStatusOverview"));
                }
                return this._UserStatusOverview;
            }
        }
        [System.CodeDom.Compiler.GeneratedCode("Microsoft.OData.Client.Design.T4", "2.4.0")]
        private global::Microsoft.OData.Client.DataServiceQuery<SettingStateDeviceSummary> _DeviceSettingStateSummaries;
        
        /// <summary>
        /// There are no comments for deviceSettingStateSummaries in the schema.
        /// </summary>
        [System.CodeDom.Compiler.GeneratedCode("Microsoft.OData.Client.Design.T4", "2.4.0")]
        [Microsoft.OData.Client.OriginalNameAttribute("deviceSettingStateSummaries")]
        public global::Microsoft.OData.Client.DataServiceQuery<SettingStateDeviceSummary> DeviceSettingStateSummaries
        {
            get
            {
                if (!this.IsComposable)
                {
                    throw new global::System.NotSupportedException("The previous function is not composable.");
                }
                if ((this._DeviceSettingStateSummaries == null))
                {
                    this._DeviceSettingStateSummaries = this.Context.CreateQuery<SettingStateDeviceSummary>(this.GetPath("deviceSettingStateSummaries"));
                }
                return this._DeviceSettingStateSummaries;
            }
        }
    }
    #endregion

    #region AndroidWorkProfileGeneralDeviceConfiguration
    /// <summary>
    /// Query single class.
    /// </summary>
    [Microsoft.OData.Client.OriginalNameAttribute("androidWorkProfileGeneralDeviceConfigurationSingle")]
    public class AndroidWorkProfileGeneralDeviceConfigurationSingle : global::Microsoft.OData.Client.DataServiceQuerySingle<AndroidWorkProfileGeneralDeviceConfiguration>
    {
        /// <summary>
        /// Initialize a new AndroidWorkProfileGeneralDeviceConfiguration object.
        /// </summary>
        [System.CodeDom.Compiler.GeneratedCode("Microsoft.OData.Client.Design.T4", "2.4.0")]
        public AndroidWorkProfileGeneralDeviceConfigurationSingle(global::Microsoft.OData.Client.DataServiceContext context, string path) : 
                base(context, path)
        {
        }
        
        /// <summary>
        /// Initialize a new AndroidWorkProfileGeneralDeviceConfiguration object.
        /// </summary>
        [System.CodeDom.Compiler.GeneratedCode("Microsoft.OData.Client.Design.T4", "2.4.0")]
        public AndroidWorkProfileGeneralDeviceConfigurationSingle(global::Microsoft.OData.Client.DataServiceContext context, string path, bool isComposable) : 
                base(context, path, isComposable)
        {
        }
        
        /// <summary>
        /// Initialize a new AndroidWorkProfileGeneralDeviceConfiguration object.
        /// </summary>
        [System.CodeDom.Compiler.GeneratedCode("Microsoft.OData.Client.Design.T4", "2.4.0")]
        public AndroidWorkProfileGeneralDeviceConfigurationSingle(global::Microsoft.OData.Client.DataServiceQuerySingle<AndroidWorkProfileGeneralDeviceConfiguration> query) : 
                base(query)
        {
        }
        [System.CodeDom.Compiler.GeneratedCode("Microsoft.OData.Client.Design.T4", "2.4.0")]
        private global::Microsoft.OData.Client.DataServiceQuery<DeviceConfigurationAssignment> _Assignments;
        
        /// <summary>
        /// There are no comments for assignments in the schema.
        /// </summary>
        [System.CodeDom.Compiler.GeneratedCode("Microsoft.OData.Client.Design.T4", "2.4.0")]
        [Microsoft.OData.Client.OriginalNameAttribute("assignments")]
        public global::Microsoft.OData.Client.DataServiceQuery<DeviceConfigurationAssignment> Assignments
        {
            get
            {
                if (!this.IsComposable)
                {
                    throw new global::System.NotSupportedException("The previous function is not composable.");
                }
                if ((this._Assignments == null))
                {
                    this._Assignments = this.Context.CreateQuery<DeviceConfigurationAssignment>(this.GetPath("assignments"));
                }
                return this._Assignments;
            }
        }
        [System.CodeDom.Compiler.GeneratedCode("Microsoft.OData.Client.Design.T4", "2.4.0")]
        private global::Microsoft.OData.Client.DataServiceQuery<DeviceConfigurationDeviceStatus> _DeviceStatuses;
        
        /// <summary>
        /// There are no comments for deviceStatuses in the schema.
        /// </summary>
        [System.CodeDom.Compiler.GeneratedCode("Microsoft.OData.Client.Design.T4", "2.4.0")]
        [Microsoft.OData.Client.OriginalNameAttribute("deviceStatuses")]
        public global::Microsoft.OData.Client.DataServiceQuery<DeviceConfigurationDeviceStatus> DeviceStatuses
        {
            get
            {
                if (!this.IsComposable)
                {
                    throw new global::System.NotSupportedException("The previous function is not composable.");
                }
                if ((this._DeviceStatuses == null))
                {
                    this._DeviceStatuses = this.Context.CreateQuery<DeviceConfigurationDeviceStatus>(this.GetPath("deviceStatuses"));
                }
                return this._DeviceStatuses;
            }
        }
        [System.CodeDom.Compiler.GeneratedCode("Microsoft.OData.Client.Design.T4", "2.4.0")]
        private global::Microsoft.OData.Client.DataServiceQuery<DeviceConfigurationUserStatus> _UserStatuses;
        
        /// <summary>
        /// There are no comments for userStatuses in the schema.
        /// </summary>
        [System.CodeDom.Compiler.GeneratedCode("Microsoft.OData.Client.Design.T4", "2.4.0")]
        [Microsoft.OData.Client.OriginalNameAttribute("userStatuses")]
        public global::Microsoft.OData.Client.DataServiceQuery<DeviceConfigurationUserStatus> UserStatuses
        {
            get
            {
                if (!this.IsComposable)
                {
                    throw new global::System.NotSupportedException("The previous function is not composable.");
                }
                if ((this._UserStatuses == null))
                {
                    this._UserStatuses = this.Context.CreateQuery<DeviceConfigurationUserStatus>(this.GetPath("userStatuses"));
                }
                return this._UserStatuses;
            }
        }
        [System.CodeDom.Compiler.GeneratedCode("Microsoft.OData.Client.Design.T4", "2.4.0")]
        private DeviceConfigurationDeviceOverviewSingle _DeviceStatusOverview;
        
        /// <summary>
        /// There are no comments for deviceStatusOverview in the schema.
        /// </summary>
        [System.CodeDom.Compiler.GeneratedCode("Microsoft.OData.Client.Design.T4", "2.4.0")]
        [Microsoft.OData.Client.OriginalNameAttribute("deviceStatusOverview")]
        public DeviceConfigurationDeviceOverviewSingle DeviceStatusOverview
        {
            get
            {
                if (!this.IsComposable)
                {
                    throw new global::System.NotSupportedException("The previous function is not composable.");
                }
                if ((this._DeviceStatusOverview == null))
                {
                    this._DeviceStatusOverview = new DeviceConfigurationDeviceOverviewSingle(this.Context, this.GetPath("deviceStatusOverview"));
                }
                return this._DeviceStatusOverview;
            }
        }
        [System.CodeDom.Compiler.GeneratedCode("Microsoft.OData.Client.Design.T4", "2.4.0")]
        private DeviceConfigurationUserOverviewSingle _UserStatusOverview;
        
        /// <summary>
        /// There are no comments for userStatusOverview in the schema.
        /// </summary>
        [System.CodeDom.Compiler.GeneratedCode("Microsoft.OData.Client.Design.T4", "2.4.0")]
        [Microsoft.OData.Client.OriginalNameAttribute("userStatusOverview")]
        public DeviceConfigurationUserOverviewSingle UserStatusOverview
        {
            get
            {
                if (!this.IsComposable)
                {
                    throw new global::System.NotSupportedException("The previous function is not composable.");
                }
                if ((this._UserStatusOverview == null))
                {
                    this._UserStatusOverview = new DeviceConfigurationUserOverviewSingle(this.Context, this.GetPath("userStatusOverview"));
                }
                return this._UserStatusOverview;
            }
        }
        [System.CodeDom.Compiler.GeneratedCode("Microsoft.OData.Client.Design.T4", "2.4.0")]
        private global::Microsoft.OData.Client.DataServiceQuery<SettingStateDeviceSummary> _DeviceSettingStateSummaries;
        
        /// <summary>
        /// There are no comments for deviceSettingStateSummaries in the schema.
        /// </summary>
        [System.CodeDom.Compiler.GeneratedCode("Microsoft.OData.Client.Design.T4", "2.4.0")]
        [Microsoft.OData.Client.OriginalNameAttribute("deviceSettingStateSummaries")]
        public global::Microsoft.OData.Client.DataServiceQuery<SettingStateDeviceSummary> DeviceSettingStateSummaries
        {
            get
            {
                if (!this.IsComposable)
                {
                    throw new global::System.NotSupportedException("The previous function is not composable.");
                }
                if ((this._DeviceSettingStateSummaries == null))
                {
                    this._DeviceSettingStateSummaries = this.Context.CreateQuery<SettingStateDeviceSummary>(this.GetPath("deviceSettingStateSummaries"));
                }
                return this._DeviceSettingStateSummaries;
            }
        }
    }
    #endregion

    #endregion

}

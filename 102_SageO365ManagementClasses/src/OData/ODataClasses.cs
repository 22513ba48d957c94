namespace Sage.O365Management.Classes.OData
{
    /// <summary>
    /// There are no comments for macOSDeviceFeaturesConfigurationSingle in the schema.
    /// </summary>
    /// <KeyProperties>
    /// </KeyProperties>
    [Microsoft.OData.Client.OriginalNameAttribute("macOSDeviceFeaturesConfigurationSingle")]
    public class MacOSDeviceFeaturesConfigurationSingle : Microsoft.OData.Client.DataServiceQuerySingle<MacOSDeviceFeaturesConfiguration>
    {
        [System.CodeDom.Compiler.GeneratedCodeAttribute("Microsoft.OData.Client.Design.T4", "2.4.0")]
        private Microsoft.OData.Client.DataServiceQuery<Sage.O365Management.Classes.OData.DeviceConfigurationAssignment> _Assignments;
        [System.CodeDom.Compiler.GeneratedCodeAttribute("Microsoft.OData.Client.Design.T4", "2.4.0")]
        private Microsoft.OData.Client.DataServiceQuery<Sage.O365Management.Classes.OData.DeviceConfigurationDeviceStatus> _DeviceStatuses;
        [System.CodeDom.Compiler.GeneratedCodeAttribute("Microsoft.OData.Client.Design.T4", "2.4.0")]
        private Microsoft.OData.Client.DataServiceQuery<Sage.O365Management.Classes.OData.DeviceConfigurationUserStatus> _UserStatuses;
        [System.CodeDom.Compiler.GeneratedCodeAttribute("Microsoft.OData.Client.Design.T4", "2.4.0")]
        private Sage.O365Management.Classes.OData.DeviceConfigurationDeviceOverviewSingle _DeviceStatusOverview;
        [System.CodeDom.Compiler.GeneratedCodeAttribute("Microsoft.OData.Client.Design.T4", "2.4.0")]
        private Sage.O365Management.Classes.OData.DeviceConfigurationUserOverviewSingle _UserStatusOverview;
        [System.CodeDom.Compiler.GeneratedCodeAttribute("Microsoft.OData.Client.Design.T4", "2.4.0")]
        private Microsoft.OData.Client.DataServiceQuery<Sage.O365Management.Classes.OData.SettingStateDeviceSummary> _DeviceSettingStateSummaries;
        /// <summary>
        /// Initialize a new MacOSDeviceFeaturesConfigurationSingle object.
        /// </summary>
        public MacOSDeviceFeaturesConfigurationSingle(Microsoft.OData.Client.DataServiceContext context, string path) : 
                base(context, path)
        {
                }
        /// <summary>
        /// Initialize a new MacOSDeviceFeaturesConfigurationSingle object.
        /// </summary>
        public MacOSDeviceFeaturesConfigurationSingle(Microsoft.OData.Client.DataServiceContext context, string path, bool isComposable) : 
                base(context, path, isComposable)
        {
                }
        /// <summary>
        /// Initialize a new MacOSDeviceFeaturesConfigurationSingle object.
        /// </summary>
        public MacOSDeviceFeaturesConfigurationSingle(Microsoft.OData.Client.DataServiceQuerySingle<MacOSDeviceFeaturesConfiguration> query) : 
                base(query)
        {
                }
        /// <summary>
        /// There are no comments for assignments in the schema.
        /// </summary>
        [System.CodeDom.Compiler.GeneratedCodeAttribute("Microsoft.OData.Client.Design.T4", "2.4.0")]
        [Microsoft.OData.Client.OriginalNameAttribute("assignments")]
        public Microsoft.OData.Client.DataServiceQuery<Sage.O365Management.Classes.OData.DeviceConfigurationAssignment> Assignments
        {
            get
            {
                if ((this.IsComposable == false))
                {
                    throw new System.NotSupportedException("The previous function is not composable.");
                }
                if ((this._Assignments == null))
                {
                    this._Assignments = this.Context.CreateQuery<Sage.O365Management.Classes.OData.DeviceConfigurationAssignment>(GetPath("assignments"));
                }
                return this._Assignments;
            }
        }
        /// <summary>
        /// There are no comments for deviceStatuses in the schema.
        /// </summary>
        [System.CodeDom.Compiler.GeneratedCodeAttribute("Microsoft.OData.Client.Design.T4", "2.4.0")]
        [Microsoft.OData.Client.OriginalNameAttribute("deviceStatuses")]
        public Microsoft.OData.Client.DataServiceQuery<Sage.O365Management.Classes.OData.DeviceConfigurationDeviceStatus> DeviceStatuses
        {
            get
            {
                if ((this.IsComposable == false))
                {
                    throw new System.NotSupportedException("The previous function is not composable.");
                }
                if ((this._DeviceStatuses == null))
                {
                    this._DeviceStatuses = this.Context.CreateQuery<Sage.O365Management.Classes.OData.DeviceConfigurationDeviceStatus>(GetPath("deviceStatuses"));
                }
                return this._DeviceStatuses;
            }
        }
        /// <summary>
        /// There are no comments for userStatuses in the schema.
        /// </summary>
        [System.CodeDom.Compiler.GeneratedCodeAttribute("Microsoft.OData.Client.Design.T4", "2.4.0")]
        [Microsoft.OData.Client.OriginalNameAttribute("userStatuses")]
        public Microsoft.OData.Client.DataServiceQuery<Sage.O365Management.Classes.OData.DeviceConfigurationUserStatus> UserStatuses
        {
            get
            {
                if ((this.IsComposable == false))
                {
                    throw new System.NotSupportedException("The previous function is not composable.");
                }
                if ((this._UserStatuses == null))
                {
                    this._UserStatuses = this.Context.CreateQuery<Sage.O365Management.Classes.OData.DeviceConfigurationUserStatus>(GetPath("userStatuses"));
                }
                return this._UserStatuses;
            }
        }
        /// <summary>
        /// There are no comments for deviceStatusOverview in the schema.
        /// </summary>
        [System.CodeDom.Compiler.GeneratedCodeAttribute("Microsoft.OData.Client.Design.T4", "2.4.0")]
        [Microsoft.OData.Client.OriginalNameAttribute("deviceStatusOverview")]
        public Sage.O365Management.Classes.OData.DeviceConfigurationDeviceOverviewSingle DeviceStatusOverview
        {
            get
            {
                if ((this.IsComposable == false))
                {
                    throw new System.NotSupportedException("The previous function is not composable.");
                }
                if ((this._DeviceStatusOverview == null))
                {
                    this._DeviceStatusOverview = new Sage.O365Management.Classes.OData.DeviceConfigurationDeviceOverviewSingle(this.Context, GetPath("deviceStatusOverview"));
                }
                return this._DeviceStatusOverview;
            }
        }
        /// <summary>
        /// There are no comments for userStatusOverview in the schema.
        /// </summary>
        [System.CodeDom.Compiler.GeneratedCodeAttribute("Microsoft.OData.Client.Design.T4", "2.4.0")]
        [Microsoft.OData.Client.OriginalNameAttribute("userStatusOverview")]
        public Sage.O365Management.Classes.OData.DeviceConfigurationUserOverviewSingle UserStatusOverview
        {
            get
            {
                if ((this.IsComposable == false))
                {
                    throw new System.NotSupportedException("The previous function is not composable.");
                }
                if ((this._UserStatusOverview == null))
                {
                    this._UserStatusOverview = new Sage.O365Management.Classes.OData.DeviceConfigurationUserOverviewSingle(this.Context, GetPath("userStatusOverview"));
                }
                return this._UserStatusOverview;
            }
        }
        /// <summary>
        /// There are no comments for deviceSettingStateSummaries in the schema.
        /// </summary>
        [System.CodeDom.Compiler.GeneratedCodeAttribute("Microsoft.OData.Client.Design.T4", "2.4.0")]
        [Microsoft.OData.Client.OriginalNameAttribute("deviceSettingStateSummaries")]
        public Microsoft.OData.Client.DataServiceQuery<Sage.O365Management.Classes.OData.SettingStateDeviceSummary> DeviceSettingStateSummaries
        {
            get
            {
                if ((this.IsComposable == false))
                {
                    throw new System.NotSupportedException("The previous function is not composable.");
                }
                if ((this._DeviceSettingStateSummaries == null))
                {
                    this._DeviceSettingStateSummaries = this.Context.CreateQuery<Sage.O365Management.Classes.OData.SettingStateDeviceSummary>(GetPath("deviceSettingStateSummaries"));
                }
                return this._DeviceSettingStateSummaries;
            }
        }
    }

    /// <summary>
    /// macOSDeviceFeaturesConfiguration supports zero or more per-user configurations or zero or more general configurations.
    ///Use Device Features to manage settings related to enabling or disabling functions, and  login window behavior and content including a login banner.
    ///The apps you assign to the device must be PKG files, and the apps to the user must be PKG files. When you assign an app with macOSDeviceFeaturesConfiguration, it is required or otherwise dictated by macOS that the app is copied or installed to the user Applications directory defined by the OS. For macOS, this is either /Users/&lt;user name&gt;/Applications or /Applications when assigned to a user or device, respectively.
    ///To insert the relationship between a devicePolicyAssignment object and a Group, see the Create devicePolicyAssignment method.
    /// </summary>
    /// <KeyProperties>
    /// Id
    /// </KeyProperties>
    [Microsoft.OData.Client.KeyAttribute("id")]
    [Microsoft.OData.Client.OriginalNameAttribute("macOSDeviceFeaturesConfiguration")]
    public class MacOSDeviceFeaturesConfiguration : Sage.O365Management.Classes.OData.AppleDeviceFeaturesConfigurationBase
    {
        /// <summary>
        /// Create a new MacOSDeviceFeaturesConfiguration object.
        /// </summary>
        /// <param name="ID">Initial value of Id.</param>
        /// <param name="lastModifiedDateTime">Initial value of LastModifiedDateTime.</param>
        /// <param name="createdDateTime">Initial value of CreatedDateTime.</param>
        /// <param name="displayName">Initial value of DisplayName.</param>
        /// <param name="version">Initial value of Version.</param>
        [System.CodeDom.Compiler.GeneratedCodeAttribute("Microsoft.OData.Client.Design.T4", "2.4.0")]
        public static MacOSDeviceFeaturesConfiguration CreateMacOSDeviceFeaturesConfiguration(string ID, System.DateTimeOffset lastModifiedDateTime, System.DateTimeOffset createdDateTime, string displayName, int version)
        {
            MacOSDeviceFeaturesConfiguration macOSDeviceFeaturesConfiguration = new MacOSDeviceFeaturesConfiguration();
            macOSDeviceFeaturesConfiguration.Id = ID;
            macOSDeviceFeaturesConfiguration.LastModifiedDateTime = lastModifiedDateTime;
            macOSDeviceFeaturesConfiguration.CreatedDateTime = createdDateTime;
            macOSDeviceFeaturesConfiguration.DisplayName = displayName;
            macOSDeviceFeaturesConfiguration.Version = version;
            return macOSDeviceFeaturesConfiguration;
        }
    }

    /// <summary>
    /// There are no comments for windows10EndpointProtectionConfigurationSingle in the schema.
    /// </summary>
    /// <KeyProperties>
    /// </KeyProperties>
    [Microsoft.OData.Client.OriginalNameAttribute("windows10EndpointProtectionConfigurationSingle")]
    public class Windows10EndpointProtectionConfigurationSingle : Microsoft.OData.Client.DataServiceQuerySingle<Windows10EndpointProtectionConfiguration>
    {
        [System.CodeDom.Compiler.GeneratedCodeAttribute("Microsoft.OData.Client.Design.T4", "2.4.0")]
        private Microsoft.OData.Client.DataServiceQuery<Sage.O365Management.Classes.OData.DeviceConfigurationAssignment> _Assignments;
        [System.CodeDom.Compiler.GeneratedCodeAttribute("Microsoft.OData.Client.Design.T4", "2.4.0")]
        private Microsoft.OData.Client.DataServiceQuery<Sage.O365Management.Classes.OData.DeviceConfigurationDeviceStatus> _DeviceStatuses;
        [System.CodeDom.Compiler.GeneratedCodeAttribute("Microsoft.OData.Client.Design.T4", "2.4.0")]
        private Microsoft.OData.Client.DataServiceQuery<Sage.O365Management.Classes.OData.DeviceConfigurationUserStatus> _UserStatuses;
        [System.CodeDom.Compiler.GeneratedCodeAttribute("Microsoft.OData.Client.Design.T4", "2.4.0")]
        private Sage.O365Management.Classes.OData.DeviceConfigurationDeviceOverviewSingle _DeviceStatusOverview;
        [System.CodeDom.Compiler.GeneratedCodeAttribute("Microsoft.OData.Client.Design.T4", "2.4.0")]
        private Sage.O365Management.Classes.OData.DeviceConfigurationUserOverviewSingle _UserStatusOverview;
        [System.CodeDom.Compiler.GeneratedCodeAttribute("Microsoft.OData.Client.Design.T4", "2.4.0")]
        private Microsoft.OData.Client.DataServiceQuery<Sage.O365Management.Classes.OData.SettingStateDeviceSummary> _DeviceSettingStateSummaries;
        /// <summary>
        /// Initialize a new Windows10EndpointProtectionConfigurationSingle object.
        /// </summary>
        public Windows10EndpointProtectionConfigurationSingle(Microsoft.OData.Client.DataServiceContext context, string path) : 
                base(context, path)
        {
                }
        /// <summary>
        /// Initialize a new Windows10EndpointProtectionConfigurationSingle object.
        /// </summary>
        public Windows10EndpointProtectionConfigurationSingle(Microsoft.OData.Client.DataServiceContext context, string path, bool isComposable) : 
                base(context, path, isComposable)
        {
                }
        /// <summary>
        /// Initialize a new Windows10EndpointProtectionConfigurationSingle object.
        /// </summary>
        public Windows10EndpointProtectionConfigurationSingle(Microsoft.OData.Client.DataServiceQuerySingle<Windows10EndpointProtectionConfiguration> query) : 
                base(query)
        {
                }
        /// <summary>
        /// There are no comments for assignments in the schema.
        /// </summary>
        [System.CodeDom.Compiler.GeneratedCodeAttribute("Microsoft.OData.Client.Design.T4", "2.4.0")]
        [Microsoft.OData.Client.OriginalNameAttribute("assignments")]
        public Microsoft.OData.Client.DataServiceQuery<Sage.O365Management.Classes.OData.DeviceConfigurationAssignment> Assignments
        {
            get
            {
                if ((this.IsComposable == false))
                {
                    throw new System.NotSupportedException("The previous function is not composable.");
                }
                if ((this._Assignments == null))
                {
                    this._Assignments = this.Context.CreateQuery<Sage.O365Management.Classes.OData.DeviceConfigurationAssignment>(GetPath("assignments"));
                }
                return this._Assignments;
            }
        }
        /// <summary>
        /// There are no comments for deviceStatuses in the schema.
        /// </summary>
        [System.CodeDom.Compiler.GeneratedCodeAttribute("Microsoft.OData.Client.Design.T4", "2.4.0")]
        [Microsoft.OData.Client.OriginalNameAttribute("deviceStatuses")]
        public Microsoft.OData.Client.DataServiceQuery<Sage.O365Management.Classes.OData.DeviceConfigurationDeviceStatus> DeviceStatuses
        {
            get
            {
                if ((this.IsComposable == false))
                {
                    throw new System.NotSupportedException("The previous function is not composable.");
                }
                if ((this._DeviceStatuses == null))
                {
                    this._DeviceStatuses = this.Context.CreateQuery<Sage.O365Management.Classes.OData.DeviceConfigurationDeviceStatus>(GetPath("deviceStatuses"));
                }
                return this._DeviceStatuses;
            }
        }
        /// <summary>
        /// There are no comments for userStatuses in the schema.
        /// </summary>
        [System.CodeDom.Compiler.GeneratedCodeAttribute("Microsoft.OData.Client.Design.T4", "2.4.0")]
        [Microsoft.OData.Client.OriginalNameAttribute("userStatuses")]
        public Microsoft.OData.Client.DataServiceQuery<Sage.O365Management.Classes.OData.DeviceConfigurationUserStatus> UserStatuses
        {
            get
            {
                if ((this.IsComposable == false))
                {
                    throw new System.NotSupportedException("The previous function is not composable.");
                }
                if ((this._UserStatuses == null))
                {
                    this._UserStatuses = this.Context.CreateQuery<Sage.O365Management.Classes.OData.DeviceConfigurationUserStatus>(GetPath("userStatuses"));
                }
                return this._UserStatuses;
            }
        }
        /// <summary>
        /// There are no comments for deviceStatusOverview in the schema.
        /// </summary>
        [System.CodeDom.Compiler.GeneratedCodeAttribute("Microsoft.OData.Client.Design.T4", "2.4.0")]
        [Microsoft.OData.Client.OriginalNameAttribute("deviceStatusOverview")]
        public Sage.O365Management.Classes.OData.DeviceConfigurationDeviceOverviewSingle DeviceStatusOverview
        {
            get
            {
                if ((this.IsComposable == false))
                {
                    throw new System.NotSupportedException("The previous function is not composable.");
                }
                if ((this._DeviceStatusOverview == null))
                {
                    this._DeviceStatusOverview = new Sage.O365Management.Classes.OData.DeviceConfigurationDeviceOverviewSingle(this.Context, GetPath("deviceStatusOverview"));
                }
                return this._DeviceStatusOverview;
            }
        }
        /// <summary>
        /// There are no comments for userStatusOverview in the schema.
        /// </summary>
        [System.CodeDom.Compiler.GeneratedCodeAttribute("Microsoft.OData.Client.Design.T4", "2.4.0")]
        [Microsoft.OData.Client.OriginalNameAttribute("userStatusOverview")]
        public Sage.O365Management.Classes.OData.DeviceConfigurationUserOverviewSingle UserStatusOverview
        {
            get
            {
                if ((this.IsComposable == false))
                {
                    throw new System.NotSupportedException("The previous function is not composable.");
                }
                if ((this._UserStatusOverview == null))
                {
                    this._UserStatusOverview = new Sage.O365Management.Classes.OData.DeviceConfigurationUserOverviewSingle(this.Context, GetPath("userStatusOverview"));
                }
                return this._UserStatusOverview;
            }
        }
        /// <summary>
        /// There are no comments for deviceSettingStateSummaries in the schema.
        /// </summary>
        [System.CodeDom.Compiler.GeneratedCodeAttribute("Microsoft.OData.Client.Design.T4", "2.4.0")]
        [Microsoft.OData.Client.OriginalNameAttribute("deviceSettingStateSummaries")]
        public Microsoft.OData.Client.DataServiceQuery<Sage.O365Management.Classes.OData.SettingStateDeviceSummary> DeviceSettingStateSummaries
        {
            get
            {
                if ((this.IsComposable == false))
                {
                    throw new System.NotSupportedException("The previous function is not composable.");
                }
                if ((this._DeviceSettingStateSummaries == null))
                {
                    this._DeviceSettingStateSummaries = this.Context.CreateQuery<Sage.O365Management.Classes.OData.SettingStateDeviceSummary>(GetPath("deviceSettingStateSummaries"));
                }
                return this._DeviceSettingStateSummaries;
            }
        }
    }
}

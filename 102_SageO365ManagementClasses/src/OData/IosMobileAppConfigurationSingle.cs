namespace Sage.O365Management.Classes.OData
{
    #pragma warning disable 1591

    /// <summary>
    /// Class containing all the generated operations for getting a single iosMobileAppConfiguration.
    /// </summary>
    [Microsoft.OData.Client.OriginalNameAttribute("iosMobileAppConfigurationSingle")]
    public class IosMobileAppConfigurationSingle : Microsoft.OData.Client.DataServiceQuerySingle<IosMobileAppConfiguration>
    {
        [System.CodeDom.Compiler.GeneratedCode("Microsoft.OData.Client.Design.T4", "2.4.0")]
        private Microsoft.OData.Client.DataServiceQuery<ManagedDeviceMobileAppConfigurationAssignment> _Assignments;

        [System.CodeDom.Compiler.GeneratedCode("Microsoft.OData.Client.Design.T4", "2.4.0")]
        private Microsoft.OData.Client.DataServiceQuery<ManagedDeviceMobileAppConfigurationDeviceStatus> _DeviceStatuses;

        [System.CodeDom.Compiler.GeneratedCode("Microsoft.OData.Client.Design.T4", "2.4.0")]
        private Microsoft.OData.Client.DataServiceQuery<ManagedDeviceMobileAppConfigurationUserStatus> _UserStatuses;

        [System.CodeDom.Compiler.GeneratedCode("Microsoft.OData.Client.Design.T4", "2.4.0")]
        private ManagedDeviceMobileAppConfigurationDeviceSummarySingle _DeviceStatusSummary;

        [System.CodeDom.Compiler.GeneratedCode("Microsoft.OData.Client.Design.T4", "2.4.0")]
        private ManagedDeviceMobileAppConfigurationUserSummarySingle _UserStatusSummary;

        /// <summary>
        /// Initializes a new IosMobileAppConfigurationSingle instance.
        /// </summary>
        /// <param name="context">The <see cref="T:Microsoft.OData.Client.DataServiceContext" /> in which the entity resides.</param>
        /// <param name="path">The path for the entity.</param>
        public IosMobileAppConfigurationSingle(Microsoft.OData.Client.DataServiceContext context, string path) : 
                base(context, path)
        {
        }
        /// <summary>
        /// Initializes a new IosMobileAppConfigurationSingle instance.
        /// </summary>
        /// <param name="context">The <see cref="T:Microsoft.OData.Client.DataServiceContext" /> in which the entity resides.</param>
        /// <param name="path">The path for the entity.</param>
        /// <param name="isComposable">Specifies whether the resulting query is composable.</param>
        public IosMobileAppConfigurationSingle(Microsoft.OData.Client.DataServiceContext context, string path, bool isComposable) : 
                base(context, path, isComposable)
        {
        }
        /// <summary>
        /// Initializes a new IosMobileAppConfigurationSingle instance.
        /// </summary>
        /// <param name="query">The query to be executed.</param>
        public IosMobileAppConfigurationSingle(Microsoft.OData.Client.DataServiceQuerySingle<IosMobileAppConfiguration> query) : 
                base(query)
        {
        }
        [System.CodeDom.Compiler.GeneratedCode("Microsoft.OData.Client.Design.T4", "2.4.0")]
        [Microsoft.OData.Client.OriginalNameAttribute("assignments")]
        public Microsoft.OData.Client.DataServiceQuery<ManagedDeviceMobileAppConfigurationAssignment> Assignments
        {
            get
            {
                if ((this.IsComposable == false))
                {
                    throw new System.NotSupportedException("The previous function is not composable.");
                }
                if ((this._Assignments == null))
                {
                    this._Assignments = this.Context.CreateQuery<ManagedDeviceMobileAppConfigurationAssignment>(this.GetPath("assignments"));
                }
                return this._Assignments;
            }
        }

        [System.CodeDom.Compiler.GeneratedCode("Microsoft.OData.Client.Design.T4", "2.4.0")]
        [Microsoft.OData.Client.OriginalNameAttribute("deviceStatuses")]
        public Microsoft.OData.Client.DataServiceQuery<ManagedDeviceMobileAppConfigurationDeviceStatus> DeviceStatuses
        {
            get
            {
                if ((this.IsComposable == false))
                {
                    throw new System.NotSupportedException("The previous function is not composable.");
                }
                if ((this._DeviceStatuses == null))
                {
                    this._DeviceStatuses = this.Context.CreateQuery<ManagedDeviceMobileAppConfigurationDeviceStatus>(this.GetPath("deviceStatuses"));
                }
                return this._DeviceStatuses;
            }
        }

        [System.CodeDom.Compiler.GeneratedCode("Microsoft.OData.Client.Design.T4", "2.4.0")]
        [Microsoft.OData.Client.OriginalNameAttribute("userStatuses")]
        public Microsoft.OData.Client.DataServiceQuery<ManagedDeviceMobileAppConfigurationUserStatus> UserStatuses
        {
            get
            {
                if ((this.IsComposable == false))
                {
                    throw new System.NotSupportedException("The previous function is not composable.");
                }
                if ((this._UserStatuses == null))
                {
                    this._UserStatuses = this.Context.CreateQuery<ManagedDeviceMobileAppConfigurationUserStatus>(this.GetPath("userStatuses"));
                }
                return this._UserStatuses;
            }
        }

        [System.CodeDom.Compiler.GeneratedCode("Microsoft.OData.Client.Design.T4", "2.4.0")]
        [Microsoft.OData.Client.OriginalNameAttribute("deviceStatusSummary")]
        public ManagedDeviceMobileAppConfigurationDeviceSummarySingle DeviceStatusSummary
        {
            get
            {
                if ((this.IsComposable == false))
                {
                    throw new System.NotSupportedException("The previous function is not composable.");
                }
                if ((this._DeviceStatusSummary == null))
                {
                    this._DeviceStatusSummary = new ManagedDeviceMobileAppConfigurationDeviceSummarySingle(this.Context, this.GetPath("deviceStatusSummary"));
                }
                return this._DeviceStatusSummary;
            }
        }

        [System.CodeDom.Compiler.GeneratedCode("Microsoft.OData.Client.Design.T4", "2.4.0")]
        [Microsoft.OData.Client.OriginalNameAttribute("userStatusSummary")]
        public ManagedDeviceMobileAppConfigurationUserSummarySingle UserStatusSummary
        {
            get
            {
                if ((this.IsComposable == false))
                {
                    throw new System.NotSupportedException("The previous function is not composable.");
                }
                if ((this._UserStatusSummary == null))
                {
                    this._UserStatusSummary = new ManagedDeviceMobileAppConfigurationUserSummarySingle(this.Context, this.GetPath("userStatusSummary"));
                }
                return this._UserStatusSummary;
            }
        }
    }
}
#pragma warning restore 1591

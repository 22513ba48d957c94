namespace Sage.O365Management.Classes.OData
{
    /// <summary>
    /// There are no comments for deviceManagementSingle in the schema.
    /// </summary>
    [Microsoft.OData.Client.OriginalNameAttribute("deviceManagementSingle")]
    public class DeviceManagementSingle : Microsoft.OData.Client.DataServiceQuerySingle<DeviceManagement>
    {
        /// <summary>
        /// Initialize a new DeviceManagementSingle object.
        /// </summary>
        public DeviceManagementSingle(Microsoft.OData.Client.DataServiceContext context, string path)
            : base(context, path) {}
        /// <summary>
        /// Initialize a new DeviceManagementSingle object.
        /// </summary>
        public DeviceManagementSingle(Microsoft.OData.Client.DataServiceContext context, string path, bool isComposable)
            : base(context, path, isComposable) {}
        /// <summary>
        /// Initialize a new DeviceManagementSingle object.
        /// </summary>
        public DeviceManagementSingle(Microsoft.OData.Client.DataServiceQuerySingle<DeviceManagement> query)
                : base(query)
        {}
        /// <summary>
        /// There are no comments for Property termsAndConditions in the schema.
        /// </summary>
        [System.CodeDom.Compiler.GeneratedCode("Microsoft.OData.Client.Design.T4", "2.4.0")]
        [Microsoft.OData.Client.OriginalNameAttribute("termsAndConditions")]
        public Microsoft.OData.Client.DataServiceQuery<TermsAndConditions> TermsAndConditions
        {
            get
            {
                if (!this.IsComposable)
                {
                    throw new System.NotSupportedException("The previous function is not composable.");
                }
                if (this._TermsAndConditions == null)
                {
                    this._TermsAndConditions = this.Context.CreateQuery<TermsAndConditions>(GetPath("termsAndConditions"));
                }
                return this._TermsAndConditions;
            }
        }
        /// <summary>
        /// There are no comments for Property deviceConfigurations in the schema.
        /// </summary>
        [System.CodeDom.Compiler.GeneratedCode("Microsoft.OData.Client.Design.T4", "2.4.0")]
        [Microsoft.OData.Client.OriginalNameAttribute("deviceConfigurations")]
        public Microsoft.OData.Client.DataServiceQuery<DeviceConfiguration> DeviceConfigurations
        {
            get
            {
                if (!this.IsComposable)
                {
                    throw new System.NotSupportedException("The previous function is not composable.");
                }
                if (this._DeviceConfigurations == null)
                {
                    this._DeviceConfigurations = this.Context.CreateQuery<DeviceConfiguration>(GetPath("deviceConfigurations"));
                }
                return this._DeviceConfigurations;
            }
        }
        /// <summary>
        /// There are no comments for Property deviceCompliancePolicies in the schema.
        /// </summary>
        [System.CodeDom.Compiler.GeneratedCode("Microsoft.OData.Client.Design.T4", "2.4.0")]
        [Microsoft.OData.Client.OriginalNameAttribute("deviceCompliancePolicies")]
        public Microsoft.OData.Client.DataServiceQuery<DeviceCompliancePolicy> DeviceCompliancePolicies
        {
            get
            {
                if (!this.IsComposable)
                {
                    throw new System.NotSupportedException("The previous function is not composable.");
                }
                if (this._DeviceCompliancePolicies == null)
                {
                    this._DeviceCompliancePolicies = this.Context.CreateQuery<DeviceCompliancePolicy>(GetPath("deviceCompliancePolicies"));
                }
                return this._DeviceCompliancePolicies;
            }
        }
        /// <summary>
        /// There are no comments for Property softwareUpdateStatusSummary in the schema.
        /// </summary>
        [System.CodeDom.Compiler.GeneratedCode("Microsoft.OData.Client.Design.T4", "2.4.0")]
        [Microsoft.OData.Client.OriginalNameAttribute("softwareUpdateStatusSummary")]
        public Sage.O365Management.Classes.OData.SoftwareUpdateStatusSummarySingle SoftwareUpdateStatusSummary
        {
            get
            {
                if (!this.IsComposable)
                {
                    throw new System.NotSupportedException("The previous function is not composable.");
                }
                if (this._SoftwareUpdateStatusSummary == null)
                {
                    this._SoftwareUpdateStatusSummary = new Sage.O365Management.Classes.OData.SoftwareUpdateStatusSummarySingle(Context, GetPath("softwareUpdateStatusSummary"));
                }
                return this._SoftwareUpdateStatusSummary;
            }
        }
        /// <summary>
        /// There are no comments for Property deviceCompliancePolicyDeviceStateSummary in the schema.
        /// </summary>
        [System.CodeDom.Compiler.GeneratedCode("Microsoft.OData.Client.Design.T4", "2.4.0")]
        [Microsoft.OData.Client.OriginalNameAttribute("deviceCompliancePolicyDeviceStateSummary")]
        public Sage.O365Management.Classes.OData.DeviceCompliancePolicyDeviceStateSummarySingle DeviceCompliancePolicyDeviceStateSummary
        {
            get
            {
                if (!this.IsComposable)
                {
                    throw new System.NotSupportedException("The previous function is not composable.");
                }
                if (this._DeviceCompliancePolicyDeviceStateSummary == null)
                {
                    this._DeviceCompliancePolicyDeviceStateSummary = new Sage.O365Management.Classes.OData.DeviceCompliancePolicyDeviceStateSummarySingle(Context, GetPath("deviceCompliancePolicyDeviceStateSummary"));
                }
                return this._DeviceCompliancePolicyDeviceStateSummary;
            }
        }
        /// <summary>
        /// There are no comments for Property deviceCompliancePolicySettingStateSummaries in the schema.
        /// </summary>
        [System.CodeDom.Compiler.GeneratedCode("Microsoft.OData.Client.Design.T4", "2.4.0")]
        [Microsoft.OData.Client.OriginalNameAttribute("deviceCompliancePolicySettingStateSummaries")]
        public Microsoft.OData.Client.DataServiceQuery<DeviceCompliancePolicySettingStateSummary> DeviceCompliancePolicySettingStateSummaries
        {
            get
            {
                if (!this.IsComposable)
                {
                    throw new System.NotSupportedException("The previous function is not composable.");
                }
                if (this._DeviceCompliancePolicySettingStateSummaries == null)
                {
                    this._DeviceCompliancePolicySettingStateSummaries = this.Context.CreateQuery<DeviceCompliancePolicySettingStateSummary>(GetPath("deviceCompliancePolicySettingStateSummaries"));
                }
                return this._DeviceCompliancePolicySettingStateSummaries;
            }
        }
        /// <summary>
        /// There are no comments for Property deviceConfigurationDeviceStateSummaries in the schema.
        /// </summary>
        [System.CodeDom.Compiler.GeneratedCode("Microsoft.OData.Client.Design.T4", "2.4.0")]
        [Microsoft.OData.Client.OriginalNameAttribute("deviceConfigurationDeviceStateSummaries")]
        public Sage.O365Management.Classes.OData.DeviceConfigurationDeviceStateSummarySingle DeviceConfigurationDeviceStateSummaries
        {
            get
            {
                if (!this.IsComposable)
                {
                    throw new System.NotSupportedException("The previous function is not composable.");
                }
                if (this._DeviceConfigurationDeviceStateSummaries == null)
                {
                    this._DeviceConfigurationDeviceStateSummaries = new Sage.O365Management.Classes.OData.DeviceConfigurationDeviceStateSummarySingle(Context, GetPath("deviceConfigurationDeviceStateSummaries"));
                }
                return this._DeviceConfigurationDeviceStateSummaries;
            }
        }
        /// <summary>
        /// There are no comments for Property iosUpdateStatuses in the schema.
        /// </summary>
        [System.CodeDom.Compiler.GeneratedCode("Microsoft.OData.Client.Design.T4", "2.4.0")]
        [Microsoft.OData.Client.OriginalNameAttribute("iosUpdateStatuses")]
        public Microsoft.OData.Client.DataServiceQuery<IosUpdateDeviceStatus> IosUpdateStatuses
        {
            get
            {
                if (!this.IsComposable)
                {
                    throw new System.NotSupportedException("The previous function is not composable.");
                }
                if (this._IosUpdateStatuses == null)
                {
                    this._IosUpdateStatuses = this.Context.CreateQuery<IosUpdateDeviceStatus>(GetPath("iosUpdateStatuses"));
                }
                return this._IosUpdateStatuses;
            }
        }
        /// <summary>
        /// There are no comments for Property deviceCategories in the schema.
        /// </summary>
        [System.CodeDom.Compiler.GeneratedCode("Microsoft.OData.Client.Design.T4", "2.4.0")]
        [Microsoft.OData.Client.OriginalNameAttribute("deviceCategories")]
        public Microsoft.OData.Client.DataServiceQuery<DeviceCategory> DeviceCategories
        {
            get
            {
                if (!this.IsComposable)
                {
                    throw new System.NotSupportedException("The previous function is not composable.");
                }
                if (this._DeviceCategories == null)
                {
                    this._DeviceCategories = this.Context.CreateQuery<DeviceCategory>(GetPath("deviceCategories"));
                }
                return this._DeviceCategories;
            }
        }
        /// <summary>
        /// There are no comments for Property exchangeConnectors in the schema.
        /// </summary>
        [System.CodeDom.Compiler.GeneratedCode("Microsoft.OData.Client.Design.T4", "2.4.0")]
        [Microsoft.OData.Client.OriginalNameAttribute("exchangeConnectors")]
        public Microsoft.OData.Client.DataServiceQuery<DeviceManagementExchangeConnector> ExchangeConnectors
        {
            get
            {
                if (!this.IsComposable)
                {
                    throw new System.NotSupportedException("The previous function is not composable.");
                }
                if (this._ExchangeConnectors == null)
                {
                    this._ExchangeConnectors = this.Context.CreateQuery<DeviceManagementExchangeConnector>(GetPath("exchangeConnectors"));
                }
                return this._ExchangeConnectors;
            }
        }
        /// <summary>
        /// There are no comments for Property deviceEnrollmentConfigurations in the schema.
        /// </summary>
        [System.CodeDom.Compiler.GeneratedCode("Microsoft.OData.Client.Design.T4", "2.4.0")]
        [Microsoft.OData.Client.OriginalNameAttribute("deviceEnrollmentConfigurations")]
        public Microsoft.OData.Client.DataServiceQuery<DeviceEnrollmentConfiguration> DeviceEnrollmentConfigurations
        {
            get
            {
                if (!this.IsComposable)
                {
                    throw new System.NotSupportedException("The previous function is not composable.");
                }
                if (this._DeviceEnrollmentConfigurations == null)
                {
                    this._DeviceEnrollmentConfigurations = this.Context.CreateQuery<DeviceEnrollmentConfiguration>(GetPath("deviceEnrollmentConfigurations"));
                }
                return this._DeviceEnrollmentConfigurations;
            }
        }
        /// <summary>
        /// There are no comments for Property conditionalAccessSettings in the schema.
        /// </summary>
        [System.CodeDom.Compiler.GeneratedCode("Microsoft.OData.Client.Design.T4", "2.4.0")]
        [Microsoft.OData.Client.OriginalNameAttribute("conditionalAccessSettings")]
        public Sage.O365Management.Classes.OData.OnPremisesConditionalAccessSettingsSingle ConditionalAccessSettings
        {
            get
            {
                if (!this.IsComposable)
                {
                    throw new System.NotSupportedException("The previous function is not composable.");
                }
                if (this._ConditionalAccessSettings == null)
                {
                    this._ConditionalAccessSettings = new Sage.O365Management.Classes.OData.OnPremisesConditionalAccessSettingsSingle(Context, GetPath("conditionalAccessSettings"));
                }
                return this._ConditionalAccessSettings;
            }
        }
        /// <summary>
        /// There are no comments for Property mobileThreatDefenseConnectors in the schema.
        /// </summary>
        [System.CodeDom.Compiler.GeneratedCode("Microsoft.OData.Client.Design.T4", "2.4.0")]
        [Microsoft.OData.Client.OriginalNameAttribute("mobileThreatDefenseConnectors")]
        public Microsoft.OData.Client.DataServiceQuery<MobileThreatDefenseConnector> MobileThreatDefenseConnectors
        {
            get
            {
                if (!this.IsComposable)
                {
                    throw new System.NotSupportedException("The previous function is not composable.");
                }
                if (this._MobileThreatDefenseConnectors == null)
                {
                    this._MobileThreatDefenseConnectors = this.Context.CreateQuery<MobileThreatDefenseConnector>(GetPath("mobileThreatDefenseConnectors"));
                }
                return this._MobileThreatDefenseConnectors;
            }
        }
        /// <summary>
        /// There are no comments for Property deviceManagementPartners in the schema.
        /// </summary>
        [System.CodeDom.Compiler.GeneratedCode("Microsoft.OData.Client.Design.T4", "2.4.0")]
        [Microsoft.OData.Client.OriginalNameAttribute("deviceManagementPartners")]
        public Microsoft.OData.Client.DataServiceQuery<DeviceManagementPartner> DeviceManagementPartners
        {
            get
            {
                if (!this.IsComposable)
                {
                    throw new System.NotSupportedException("The previous function is not composable.");
                }
                if (this._DeviceManagementPartners == null)
                {
                    this._DeviceManagementPartners = this.Context.CreateQuery<DeviceManagementPartner>(GetPath("deviceManagementPartners"));
                }
                return this._DeviceManagementPartners;
            }
        }
        /// <summary>
        /// There are no comments for Property applePushNotificationCertificate in the schema.
        /// </summary>
        [System.CodeDom.Compiler.GeneratedCode("Microsoft.OData.Client.Design.T4", "2.4.0")]
        [Microsoft.OData.Client.OriginalNameAttribute("applePushNotificationCertificate")]
        public Sage.O365Management.Classes.OData.ApplePushNotificationCertificateSingle ApplePushNotificationCertificate
        {
            get
            {
                if (!this.IsComposable)
                {
                    throw new System.NotSupportedException("The previous function is not composable.");
                }
                if (this._ApplePushNotificationCertificate == null)
                {
                    this._ApplePushNotificationCertificate = new Sage.O365Management.Classes.OData.ApplePushNotificationCertificateSingle(Context, GetPath("applePushNotificationCertificate"));
                }
                return this._ApplePushNotificationCertificate;
            }
        }
        /// <summary>
        /// There are no comments for Property managedDeviceOverview in the schema.
        /// </summary>
        [System.CodeDom.Compiler.GeneratedCode("Microsoft.OData.Client.Design.T4", "2.4.0")]
        [Microsoft.OData.Client.OriginalNameAttribute("managedDeviceOverview")]
        public Sage.O365Management.Classes.OData.ManagedDeviceOverviewSingle ManagedDeviceOverview
        {
            get
            {
                if (!this.IsComposable)
                {
                    throw new System.NotSupportedException("The previous function is not composable.");
                }
                if (this._ManagedDeviceOverview == null)
                {
                    this._ManagedDeviceOverview = new Sage.O365Management.Classes.OData.ManagedDeviceOverviewSingle(Context, GetPath("managedDeviceOverview"));
                }
                return this._ManagedDeviceOverview;
            }
        }
        /// <summary>
        /// There are no comments for Property detectedApps in the schema.
        /// </summary>
        [System.CodeDom.Compiler.GeneratedCode("Microsoft.OData.Client.Design.T4", "2.4.0")]
        [Microsoft.OData.Client.OriginalNameAttribute("detectedApps")]
        public Microsoft.OData.Client.DataServiceQuery<DetectedApp> DetectedApps
        {
            get
            {
                if (!this.IsComposable)
                {
                    throw new System.NotSupportedException("The previous function is not composable.");
                }
                if (this._DetectedApps == null)
                {
                    this._DetectedApps = this.Context.CreateQuery<DetectedApp>(GetPath("detectedApps"));
                }
                return this._DetectedApps;
            }
        }
        /// <summary>
        /// There are no comments for Property managedDevices in the schema.
        /// </summary>
        [System.CodeDom.Compiler.GeneratedCode("Microsoft.OData.Client.Design.T4", "2.4.0")]
        [Microsoft.OData.Client.OriginalNameAttribute("managedDevices")]
        public Microsoft.OData.Client.DataServiceQuery<ManagedDevice> ManagedDevices
        {
            get
            {
                if (!this.IsComposable)
                {
                    throw new System.NotSupportedException("The previous function is not composable.");
                }
                if (this._ManagedDevices == null)
                {
                    this._ManagedDevices = this.Context.CreateQuery<ManagedDevice>(GetPath("managedDevices"));
                }
                return this._ManagedDevices;
            }
        }
        /// <summary>
        /// There are no comments for Property notificationMessageTemplates in the schema.
        /// </summary>
        [System.CodeDom.Compiler.GeneratedCode("Microsoft.OData.Client.Design.T4", "2.4.0")]
        [Microsoft.OData.Client.OriginalNameAttribute("notificationMessageTemplates")]
        public Microsoft.OData.Client.DataServiceQuery<NotificationMessageTemplate> NotificationMessageTemplates
        {
            get
            {
                if (!this.IsComposable)
                {
                    throw new System.NotSupportedException("The previous function is not composable.");
                }
                if (this._NotificationMessageTemplates == null)
                {
                    this._NotificationMessageTemplates = this.Context.CreateQuery<NotificationMessageTemplate>(GetPath("notificationMessageTemplates"));
                }
                return this._NotificationMessageTemplates;
            }
        }
        /// <summary>
        /// There are no comments for Property roleDefinitions in the schema.
        /// </summary>
        [System.CodeDom.Compiler.GeneratedCode("Microsoft.OData.Client.Design.T4", "2.4.0")]
        [Microsoft.OData.Client.OriginalNameAttribute("roleDefinitions")]
        public Microsoft.OData.Client.DataServiceQuery<RoleDefinition> RoleDefinitions
        {
            get
            {
                if (!this.IsComposable)
                {
                    throw new System.NotSupportedException("The previous function is not composable.");
                }
                if (this._RoleDefinitions == null)
                {
                    this._RoleDefinitions = this.Context.CreateQuery<RoleDefinition>(GetPath("roleDefinitions"));
                }
                return this._RoleDefinitions;
            }
        }
        /// <summary>
        /// There are no comments for Property roleAssignments in the schema.
        /// </summary>
        [System.CodeDom.Compiler.GeneratedCode("Microsoft.OData.Client.Design.T4", "2.4.0")]
        [Microsoft.OData.Client.OriginalNameAttribute("roleAssignments")]
        public Microsoft.OData.Client.DataServiceQuery<DeviceAndAppManagementRoleAssignment> RoleAssignments
        {
            get
            {
                if (!this.IsComposable)
                {
                    throw new System.NotSupportedException("The previous function is not composable.");
                }
                if (this._RoleAssignments == null)
                {
                    this._RoleAssignments = this.Context.CreateQuery<DeviceAndAppManagementRoleAssignment>(GetPath("roleAssignments"));
                }
                return this._RoleAssignments;
            }
        }
        /// <summary>
        /// There are no comments for Property resourceOperations in the schema.
        /// </summary>
        [System.CodeDom.Compiler.GeneratedCode("Microsoft.OData.Client.Design.T4", "2.4.0")]
        [Microsoft.OData.Client.OriginalNameAttribute("resourceOperations")]
        public Microsoft.OData.Client.DataServiceQuery<ResourceOperation> ResourceOperations
        {
            get
            {
                if (!this.IsComposable)
                {
                    throw new System.NotSupportedException("The previous function is not composable.");
                }
                if (this._ResourceOperations == null)
                {
                    this._ResourceOperations = this.Context.CreateQuery<ResourceOperation>(GetPath("resourceOperations"));
                }
                return this._ResourceOperations;
            }
        }
        /// <summary>
        /// There are no comments for Property remoteAssistancePartners in the schema.
        /// </summary>
        [System.CodeDom.Compiler.GeneratedCode("Microsoft.OData.Client.Design.T4", "2.4.0")]
        [Microsoft.OData.Client.OriginalNameAttribute("remoteAssistancePartners")]
        public Microsoft.OData.Client.DataServiceQuery<RemoteAssistancePartner> RemoteAssistancePartners
        {
            get
            {
                if (!this.IsComposable)
                {
                    throw new System.NotSupportedException("The previous function is not composable.");
                }
                if (this._RemoteAssistancePartners == null)
                {
                    this._RemoteAssistancePartners = this.Context.CreateQuery<RemoteAssistancePartner>(GetPath("remoteAssistancePartners"));
                }
                return this._RemoteAssistancePartners;
            }
        }
        /// <summary>
        /// There are no comments for Property telecomExpenseManagementPartners in the schema.
        /// </summary>
        [System.CodeDom.Compiler.GeneratedCode("Microsoft.OData.Client.Design.T4", "2.4.0")]
        [Microsoft.OData.Client.OriginalNameAttribute("telecomExpenseManagementPartners")]
        public Microsoft.OData.Client.DataServiceQuery<TelecomExpenseManagementPartner> TelecomExpenseManagementPartners
        {
            get
            {
                if (!this.IsComposable)
                {
                    throw new System.NotSupportedException("The previous function is not composable.");
                }
                if (this._TelecomExpenseManagementPartners == null)
                {
                    this._TelecomExpenseManagementPartners = this.Context.CreateQuery<TelecomExpenseManagementPartner>(GetPath("telecomExpenseManagementPartners"));
                }
                return this._TelecomExpenseManagementPartners;
            }
        }
        /// <summary>
        /// There are no comments for Property troubleshootingEvents in the schema.
        /// </summary>
        [System.CodeDom.Compiler.GeneratedCode("Microsoft.OData.Client.Design.T4", "2.4.0")]
        [Microsoft.OData.Client.OriginalNameAttribute("troubleshootingEvents")]
        public Microsoft.OData.Client.DataServiceQuery<DeviceManagementTroubleshootingEvent> TroubleshootingEvents
        {
            get
            {
                if (!this.IsComposable)
                {
                    throw new System.NotSupportedException("The previous function is not composable.");
                }
                if (this._TroubleshootingEvents == null)
                {
                    this._TroubleshootingEvents = this.Context.CreateQuery<DeviceManagementTroubleshootingEvent>(GetPath("troubleshootingEvents"));
                }
                return this._TroubleshootingEvents;
            }
        }
        /// <summary>
        /// There are no comments for Property windowsInformationProtectionAppLearningSummaries in the schema.
        /// </summary>
        [System.CodeDom.Compiler.GeneratedCode("Microsoft.OData.Client.Design.T4", "2.4.0")]
        [Microsoft.OData.Client.OriginalNameAttribute("windowsInformationProtectionAppLearningSummaries")]
        public Microsoft.OData.Client.DataServiceQuery<WindowsInformationProtectionAppLearningSummary> WindowsInformationProtectionAppLearningSummaries
        {
            get
            {
                if (!this.IsComposable)
                {
                    throw new System.NotSupportedException("The previous function is not composable.");
                }
                if (this._WindowsInformationProtectionAppLearningSummaries == null)
                {
                    this._WindowsInformationProtectionAppLearningSummaries = this.Context.CreateQuery<WindowsInformationProtectionAppLearningSummary>(GetPath("windowsInformationProtectionAppLearningSummaries"));
                }
                return this._WindowsInformationProtectionAppLearningSummaries;
            }
        }
        /// <summary>
        /// There are no comments for Property windowsInformationProtectionNetworkLearningSummaries in the schema.
        /// </summary>
        [System.CodeDom.Compiler.GeneratedCode("Microsoft.OData.Client.Design.T4", "2.4.0")]
        [Microsoft.OData.Client.OriginalNameAttribute("windowsInformationProtectionNetworkLearningSummaries")]
        public Microsoft.OData.Client.DataServiceQuery<WindowsInformationProtectionNetworkLearningSummary> WindowsInformationProtectionNetworkLearningSummaries
        {
            get
            {
                if (!this.IsComposable)
                {
                    throw new System.NotSupportedException("The previous function is not composable.");
                }
                if (this._WindowsInformationProtectionNetworkLearningSummaries == null)
                {
                    this._WindowsInformationProtectionNetworkLearningSummaries = this.Context.CreateQuery<WindowsInformationProtectionNetworkLearningSummary>(GetPath("windowsInformationProtectionNetworkLearningSummaries"));
                }
                return this._WindowsInformationProtectionNetworkLearningSummaries;
            }
        }
        /// <summary>
        /// There are no comments for termsAndConditions in the schema.
        /// </summary>
        [System.CodeDom.Compiler.GeneratedCode("Microsoft.OData.Client.Design.T4", "2.4.0")]
        private Microsoft.OData.Client.DataServiceQuery<TermsAndConditions> _TermsAndConditions;
        /// <summary>
        /// There are no comments for deviceConfigurations in the schema.
        /// </summary>
        [System.CodeDom.Compiler.GeneratedCode("Microsoft.OData.Client.Design.T4", "2.4.0")]
        private Microsoft.OData.Client.DataServiceQuery<DeviceConfiguration> _DeviceConfigurations;
        /// <summary>
        /// There are no comments for deviceCompliancePolicies in the schema.
        /// </summary>
        [System.CodeDom.Compiler.GeneratedCode("Microsoft.OData.Client.Design.T4", "2.4.0")]
        private Microsoft.OData.Client.DataServiceQuery<DeviceCompliancePolicy> _DeviceCompliancePolicies;
        /// <summary>
        /// There are no comments for softwareUpdateStatusSummary in the schema.
        /// </summary>
        [System.CodeDom.Compiler.GeneratedCode("Microsoft.OData.Client.Design.T4", "2.4.0")]
        private Sage.O365Management.Classes.OData.SoftwareUpdateStatusSummarySingle _SoftwareUpdateStatusSummary;
        /// <summary>
        /// There are no comments for deviceCompliancePolicyDeviceStateSummary in the schema.
        /// </summary>
        [System.CodeDom.Compiler.GeneratedCode("Microsoft.OData.Client.Design.T4", "2.4.0")]
        private Sage.O365Management.Classes.OData.DeviceCompliancePolicyDeviceStateSummarySingle _DeviceCompliancePolicyDeviceStateSummary;
        /// <summary>
        /// There are no comments for deviceCompliancePolicySettingStateSummaries in the schema.
        /// </summary>
        [System.CodeDom.Compiler.GeneratedCode("Microsoft.OData.Client.Design.T4", "2.4.0")]
        private Microsoft.OData.Client.DataServiceQuery<DeviceCompliancePolicySettingStateSummary> _DeviceCompliancePolicySettingStateSummaries;
        /// <summary>
        /// There are no comments for deviceConfigurationDeviceStateSummaries in the schema.
        /// </summary>
        [System.CodeDom.Compiler.GeneratedCode("Microsoft.OData.Client.Design.T4", "2.4.0")]
        private Sage.O365Management.Classes.OData.DeviceConfigurationDeviceStateSummarySingle _DeviceConfigurationDeviceStateSummaries;
        /// <summary>
        /// There are no comments for iosUpdateStatuses in the schema.
        /// </summary>
        [System.CodeDom.Compiler.GeneratedCode("Microsoft.OData.Client.Design.T4", "2.4.0")]
        private Microsoft.OData.Client.DataServiceQuery<IosUpdateDeviceStatus> _IosUpdateStatuses;
        /// <summary>
        /// There are no comments for deviceCategories in the schema.
        /// </summary>
        [System.CodeDom.Compiler.GeneratedCode("Microsoft.OData.Client.Design.T4", "2.4.0")]
        private Microsoft.OData.Client.DataServiceQuery<DeviceCategory> _DeviceCategories;
        /// <summary>
        /// There are no comments for exchangeConnectors in the schema.
        /// </summary>
        [System.CodeDom.Compiler.GeneratedCode("Microsoft.OData.Client.Design.T4", "2.4.0")]
        private Microsoft.OData.Client.DataServiceQuery<DeviceManagementExchangeConnector> _ExchangeConnectors;
        /// <summary>
        /// There are no comments for deviceEnrollmentConfigurations in the schema.
        /// </summary>
        [System.CodeDom.Compiler.GeneratedCode("Microsoft.OData.Client.Design.T4", "2.4.0")]
        private Microsoft.OData.Client.DataServiceQuery<DeviceEnrollmentConfiguration> _DeviceEnrollmentConfigurations;
        /// <summary>
        /// There are no comments for conditionalAccessSettings in the schema.
        /// </summary>
        [System.CodeDom.Compiler.GeneratedCode("Microsoft.OData.Client.Design.T4", "2.4.0")]
        private Sage.O365Management.Classes.OData.OnPremisesConditionalAccessSettingsSingle _ConditionalAccessSettings;
        /// <summary>
        /// There are no comments for mobileThreatDefenseConnectors in the schema.
        /// </summary>
        [System.CodeDom.Compiler.GeneratedCode("Microsoft.OData.Client.Design.T4", "2.4.0")]
        private Microsoft.OData.Client.DataServiceQuery<MobileThreatDefenseConnector> _MobileThreatDefenseConnectors;
        /// <summary>
        /// There are no comments for deviceManagementPartners in the schema.
        /// </summary>
        [System.CodeDom.Compiler.GeneratedCode("Microsoft.OData.Client.Design.T4", "2.4.0")]
        private Microsoft.OData.Client.DataServiceQuery<DeviceManagementPartner> _DeviceManagementPartners;
        /// <summary>
        /// There are no comments for applePushNotificationCertificate in the schema.
        /// </summary>
        [System.CodeDom.Compiler.GeneratedCode("Microsoft.OData.Client.Design.T4", "2.4.0")]
        private Sage.O365Management.Classes.OData.ApplePushNotificationCertificateSingle _ApplePushNotificationCertificate;
        /// <summary>
        /// There are no comments for managedDeviceOverview in the schema.
        /// </summary>
        [System.CodeDom.Compiler.GeneratedCode("Microsoft.OData.Client.Design.T4", "2.4.0")]
        private Sage.O365Management.Classes.OData.ManagedDeviceOverviewSingle _ManagedDeviceOverview;
        /// <summary>
        /// There are no comments for detectedApps in the schema.
        /// </summary>
        [System.CodeDom.Compiler.GeneratedCode("Microsoft.OData.Client.Design.T4", "2.4.0")]
        private Microsoft.OData.Client.DataServiceQuery<DetectedApp> _DetectedApps;
        /// <summary>
        /// There are no comments for managedDevices in the schema.
        /// </summary>
        [System.CodeDom.Compiler.GeneratedCode("Microsoft.OData.Client.Design.T4", "2.4.0")]
        private Microsoft.OData.Client.DataServiceQuery<ManagedDevice> _ManagedDevices;
        /// <summary>
        /// There are no comments for notificationMessageTemplates in the schema.
        /// </summary>
        [System.CodeDom.Compiler.GeneratedCode("Microsoft.OData.Client.Design.T4", "2.4.0")]
        private Microsoft.OData.Client.DataServiceQuery<NotificationMessageTemplate> _NotificationMessageTemplates;
        /// <summary>
        /// There are no comments for roleDefinitions in the schema.
        /// </summary>
        [System.CodeDom.Compiler.GeneratedCode("Microsoft.OData.Client.Design.T4", "2.4.0")]
        private Microsoft.OData.Client.DataServiceQuery<RoleDefinition> _RoleDefinitions;
        /// <summary>
        /// There are no comments for roleAssignments in the schema.
        /// </summary>
        [System.CodeDom.Compiler.GeneratedCode("Microsoft.OData.Client.Design.T4", "2.4.0")]
        private Microsoft.OData.Client.DataServiceQuery<DeviceAndAppManagementRoleAssignment> _RoleAssignments;
        /// <summary>
        /// There are no comments for resourceOperations in the schema.
        /// </summary>
        [System.CodeDom.Compiler.GeneratedCode("Microsoft.OData.Client.Design.T4", "2.4.0")]
        private Microsoft.OData.Client.DataServiceQuery<ResourceOperation> _ResourceOperations;
        /// <summary>
        /// There are no comments for remoteAssistancePartners in the schema.
        /// </summary>
        [System.CodeDom.Compiler.GeneratedCode("Microsoft.OData.Client.Design.T4", "2.4.0")]
        private Microsoft.OData.Client.DataServiceQuery<RemoteAssistancePartner> _RemoteAssistancePartners;
        /// <summary>
        /// There are no comments for telecomExpenseManagementPartners in the schema.
        /// </summary>
        [System.CodeDom.Compiler.GeneratedCode("Microsoft.OData.Client.Design.T4", "2.4.0")]
        private Microsoft.OData.Client.DataServiceQuery<TelecomExpenseManagementPartner> _TelecomExpenseManagementPartners;
        /// <summary>
        /// There are no comments for troubleshootingEvents in the schema.
        /// </summary>
        [System.CodeDom.Compiler.GeneratedCode("Microsoft.OData.Client.Design.T4", "2.4.0")]
        private Microsoft.OData.Client.DataServiceQuery<DeviceManagementTroubleshootingEvent> _TroubleshootingEvents;
        /// <summary>
        /// There are no comments for windowsInformationProtectionAppLearningSummaries in the schema.
        /// </summary>
        [System.CodeDom.Compiler.GeneratedCode("Microsoft.OData.Client.Design.T4", "2.4.0")]
        private Microsoft.OData.Client.DataServiceQuery<WindowsInformationProtectionAppLearningSummary> _WindowsInformationProtectionAppLearningSummaries;
        /// <summary>
        /// There are no comments for windowsInformationProtectionNetworkLearningSummaries in the schema.
        /// </summary>
        [System.CodeDom.Compiler.GeneratedCode("Microsoft.OData.Client.Design.T4", "2.4.0")]
        private Microsoft.OData.Client.DataServiceQuery<WindowsInformationProtectionNetworkLearningSummary> _WindowsInformationProtectionNetworkLearningSummaries;
    }
}
